-- Seed data to try every job: log in as admin@jalnorio.example / admin123,
-- student@jalnorio.example / student123 or teacher@jalnorio.example / teacher123.

INSERT INTO "RoleInfo" ("RoleId", "RoleName") VALUES (1, 'Administrator'), (2, 'Student'), (3, 'Teacher');

INSERT INTO "Users" ("FirstName", "LastName", "EmailAddress", "UserName", "Password", "PhoneNumber", "RoleId", "CreationDate") VALUES
    ('Ada', 'Admin', 'admin@jalnorio.example', 'admin', 'admin123', '555-0101', 1, now()),
    ('Sam', 'Student', 'student@jalnorio.example', 'student', 'student123', '555-0102', 2, now()),
    ('Tess', 'Teacher', 'teacher@jalnorio.example', 'teacher', 'teacher123', '555-0103', 3, now());

INSERT INTO "Departments" ("DepartmentName", "CreationDate") VALUES ('Computer Science', now());

INSERT INTO "Section" ("SectionName", "CreationDate") VALUES ('A', now());

INSERT INTO "Course" ("CourseCode", "CourseName", "DepartmentId", "CreationDate") VALUES
    ('CS101', 'Programming', 1, now()),
    ('CS102', 'Databases', 1, now());

INSERT INTO "StudentAttributes" ("UserId", "DepartmentId", "RollNumber", "Semester") VALUES (2, 1, 'CS-001', 1);

INSERT INTO "StudentCourseDetails" ("UserId", "CourseId", "SectionId") VALUES (2, 1, 1);

INSERT INTO "TeacherCourseDetails" ("CourseId", "SectionId", "UserId") VALUES (1, 1, 3);

INSERT INTO "FeedbackForm" ("QuestionText", "CreationDate") VALUES
    ('The course was well organised.', now()),
    ('The teacher explained the subject clearly.', now()),
    ('I would recommend this course.', now());
