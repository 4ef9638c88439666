#!/usr/bin/env bash
# Builds QRCode and runs it under mono as a user would; ends with "N passed, N failed".
cd "$(dirname "$0")"
dotnet build src/QRCode/QRCode -nologo -v q || exit 1
exe=src/QRCode/QRCode/bin/Debug/net48/QRCode.exe
tmp=$(mktemp -d)
passed=0 failed=0
check() { if [ "$2" = "$3" ]; then passed=$((passed+1)); else failed=$((failed+1)); echo "FAIL $1: got '$2', wanted '$3'"; fi; }

text="Código QR de la cañada"
for ext in png jpg bmp; do
  mono $exe -qr "$tmp" qr $ext "$text"
  check "generation $ext" "$(zbarimg -q --raw -Sbinary "$tmp/qr.$ext" 2>/dev/null)" "$text"
done

rm -f "$tmp"/*
usage="Uso: QRCode.exe -qr ruta nombreArchivo extensión(jpg|bmp|png) texto"
check "no arguments" "$(mono $exe | tail -1)" "$usage"
check "other action" "$(mono $exe -qq "$tmp" qr png hola | tail -1)" "$usage"
check "missing folder" "$(mono $exe -qr "$tmp/none" qr png hola)" "La ruta especificada no existe, favor de verificar."
check "other type" "$(mono $exe -qr "$tmp" qr gif hola)" "El formato de imagen es incorrecto, verificar que se sea cualquiera de estos (jpg|bmp|png)."
check "empty text" "$(mono $exe -qr "$tmp" qr png "" | sed -n 1p)" "Favor de incluir texto para convertir en código QR."
mono $exe -qr "$tmp" qr png "$(head -c 123 /dev/zero | tr '\0' a)" >/dev/null 2>&1
check "text too long for version 7" "$?" 0
check "no file written" "$(ls -A "$tmp")" ""

rm -rf "$tmp"
echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
