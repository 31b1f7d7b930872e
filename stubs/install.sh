#!/bin/bash
# Stand-in for the Windows installer: lays out the data folder DIR/Data with template.mdb and
# knockitV2.mdb (SQLite files built from Data/knockitV2.sql) and the shipped data files
# (Subjects.xsd, Subjects.xml, userMessage.txt, knockMessage.txt), the Messages/Retry and
# Messages/Relay folders, and registers DIR/Data/ as DataPath under LocalMachine
# "Software\Caldenor Networks\myDataPath" in Mono's registry ($MONO_REGISTRY_PATH).
# Usage: stubs/install.sh DIR
set -e
DIR=$(realpath -m "$1")
SOURCE=$(dirname "$(realpath "$0")")/../Data
mkdir -p "$DIR/Data" "$DIR/Messages/Retry" "$DIR/Messages/Relay"
for database in template.mdb knockitV2.mdb; do
	rm -f "$DIR/Data/$database"
	sqlite3 "$DIR/Data/$database" < "$SOURCE/knockitV2.sql"
done
cp "$SOURCE/Subjects.xsd" "$SOURCE/Subjects.xml" "$SOURCE/userMessage.txt" "$SOURCE/knockMessage.txt" "$DIR/Data/"
csharp -e "var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(\"Software\\\\Caldenor Networks\\\\myDataPath\"); key.SetValue(\"DataPath\", \"$DIR/Data/\"); key.Close();"
echo "Installed to $DIR"
