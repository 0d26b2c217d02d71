#!/usr/bin/env bash
# Installs what is missing (Mono, Xvfb, openssl) and builds the solution in Release.
set -euo pipefail
cd "$(dirname "$0")"
missing=()
for package in mono-devel libmono-system-windows-forms4.0-cil ca-certificates-mono xvfb xauth openssl ca-certificates; do
  dpkg -s "$package" >/dev/null 2>&1 || missing+=("$package")
done
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi
dotnet build LORROTEC.L2.FrontEnd.slnx -c Release -nologo -v q
