-- The JALNORIO course feedback database (PostgreSQL). Each table bears its model's name.
-- The foreign keys refuse deleting a department, section, course, question or user still in use;
-- the primary keys refuse a course assigned twice and a feedback form answered twice.

CREATE TABLE "RoleInfo" (
    "RoleId" integer PRIMARY KEY,
    "RoleName" text NOT NULL
);

CREATE TABLE "Users" (
    "UserId" serial PRIMARY KEY,
    "FirstName" text,
    "LastName" text,
    "EmailAddress" text NOT NULL UNIQUE,
    "UserName" text NOT NULL UNIQUE,
    "Password" text NOT NULL,
    "PhoneNumber" text,
    "RoleId" integer NOT NULL REFERENCES "RoleInfo",
    "CreationDate" timestamp NOT NULL,
    "LastUpdated" timestamp
);

CREATE TABLE "Departments" (
    "DepartmentId" serial PRIMARY KEY,
    "DepartmentName" text NOT NULL,
    "CreationDate" timestamp NOT NULL,
    "LastUpdated" timestamp
);

CREATE TABLE "Section" (
    "SectionId" serial PRIMARY KEY,
    "SectionName" text NOT NULL,
    "CreationDate" timestamp NOT NULL,
    "LastUpdated" timestamp
);

CREATE TABLE "Course" (
    "CourseId" serial PRIMARY KEY,
    "CourseCode" text NOT NULL,
    "CourseName" text NOT NULL,
    "DepartmentId" integer NOT NULL REFERENCES "Departments",
    "CreationDate" timestamp NOT NULL,
    "LastUpdated" timestamp
);

CREATE TABLE "StudentAttributes" (
    "UserId" integer PRIMARY KEY REFERENCES "Users" ON DELETE CASCADE,
    "DepartmentId" integer NOT NULL REFERENCES "Departments",
    "RollNumber" text,
    "Semester" integer NOT NULL
);

CREATE TABLE "StudentCourseDetails" (
    "UserId" integer NOT NULL REFERENCES "Users",
    "CourseId" integer NOT NULL REFERENCES "Course",
    "SectionId" integer NOT NULL REFERENCES "Section",
    PRIMARY KEY ("UserId", "CourseId")
);

CREATE TABLE "TeacherCourseDetails" (
    "CourseId" integer NOT NULL REFERENCES "Course",
    "SectionId" integer NOT NULL REFERENCES "Section",
    "UserId" integer NOT NULL REFERENCES "Users",
    PRIMARY KEY ("CourseId", "SectionId")
);

CREATE TABLE "FeedbackForm" (
    "QuestionId" serial PRIMARY KEY,
    "QuestionText" text NOT NULL,
    "CreationDate" timestamp NOT NULL,
    "LastUpdated" timestamp
);

CREATE TABLE "FeedbackFormResults" (
    "UserId" integer NOT NULL REFERENCES "Users",
    "CourseId" integer NOT NULL REFERENCES "Course",
    "SectionId" integer NOT NULL REFERENCES "Section",
    "QuestionId" integer NOT NULL REFERENCES "FeedbackForm",
    "OptionId" integer NOT NULL,
    PRIMARY KEY ("UserId", "CourseId", "SectionId", "QuestionId")
);
