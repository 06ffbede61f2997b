#!/bin/bash
# Starts the database stand-in, the FastCGI server and nginx on http://127.0.0.1:8080.
cd "$(dirname "$0")"
python3 stubs/sqlserver.py src/App_Data/tblMyDemo.sql &
fastcgi-mono-server4 --applications=/:src --socket=tcp:127.0.0.1:9000 &
mkdir -p /tmp/xmlservice/logs
nginx -p /tmp/xmlservice -c "$PWD/nginx.conf" -e stderr
