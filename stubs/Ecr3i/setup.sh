#!/bin/sh
# Installs the C compiler that builds libEcr3iDLL.so (stand-in for the native Ecr3iDLL.dll). Idempotent.
command -v gcc >/dev/null 2>&1 && exit 0
apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq gcc libc6-dev
