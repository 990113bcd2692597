#!/bin/sh
# Démarre Gfx sous Mono. Construit le programme si besoin, puis fait la part de l'installeur :
# la clé HKLM\SOFTWARE\Gfx, valeur BASEPATH, dans le registre de Mono gardé avec le programme.
# BASEPATH est le dossier de Gfx.exe avec un caractère de plus, que GfxMainForm_Load retire.
set -e
cd "$(dirname "$0")"
sortie="$PWD/bin/Debug/net48"
[ -f "$sortie/Gfx.exe" ] || dotnet build -nologo -v q Gfx.csproj
export MONO_REGISTRY_PATH="$sortie/registre"
mkdir -p "$MONO_REGISTRY_PATH/LocalMachine/software/gfx"
cat > "$MONO_REGISTRY_PATH/LocalMachine/software/gfx/values.xml" <<FIN
<values>
<value name="BASEPATH" type="string">$sortie//</value>
</values>
FIN
# Les chemins du programme sont écrits avec des barres obliques inverses.
export MONO_IOMAP=all
exec mono "$sortie/Gfx.exe" "$@"
