#!/usr/bin/python3
"""Stand-in for the mail provider that sends the forgotten password: a small SMTP server on this
machine, built on Debian's python3-aiosmtpd. It offers STARTTLS with the given certificate, accepts
any log-in, and stores each message it receives as a .eml file in the mail folder.

usage: /usr/bin/python3 smtp_server.py MAIL_FOLDER CERTIFICATE KEY [PORT]
"""
import asyncio
import os
import signal
import ssl
import sys
import uuid

from aiosmtpd.smtp import SMTP, AuthResult

folder, certificate, key = sys.argv[1:4]
port = int(sys.argv[4]) if len(sys.argv) > 4 else 587
os.makedirs(folder, exist_ok=True)

tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
tls.set_ciphers("DEFAULT:@SECLEVEL=0")  # Mono's SmtpClient speaks TLS 1.0 only
tls.load_cert_chain(certificate, key)


class StoreInFolder:
    async def handle_DATA(self, server, session, envelope):
        name = f"{uuid.uuid4().hex}.eml"
        partial = os.path.join(folder, "." + name)
        with open(partial, "wb") as mail:
            mail.write(envelope.original_content)
        os.replace(partial, os.path.join(folder, name))  # a reader never sees half a mail
        return "250 OK"


def accept_any_login(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=True)


async def main():
    loop = asyncio.get_running_loop()
    server = await loop.create_server(
        lambda: SMTP(StoreInFolder(), hostname="localhost", tls_context=tls, require_starttls=True,
                     authenticator=accept_any_login),
        host="127.0.0.1", port=port)
    stop = asyncio.Event()
    for sig in (signal.SIGINT, signal.SIGTERM):
        loop.add_signal_handler(sig, stop.set)
    await stop.wait()
    server.close()


asyncio.run(main())
