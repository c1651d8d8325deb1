#!/usr/bin/env bash
# Starts the program here: lays out a program folder and a server folder on first use, starts the
# FTP and HTTP servers on 127.0.0.1 over the server folder, and runs the program under the display.
# Usage: bash stubs/start.sh [-admin] [--no-servers]   (LANRENEX_RUN picks the folder; delete it to start afresh)
set -e
STUBS=$(cd "$(dirname "$0")" && pwd)
RUN=${LANRENEX_RUN:-/tmp/lanrenex}
ARGS=()
SERVERS=1
for a in "$@"; do
    if [ "$a" = "--no-servers" ]; then SERVERS=0; else ARGS+=("$a"); fi
done

dotnet build "$STUBS/../src" -o "$RUN/System" -nologo -v q
# The code names the locale file both Locale.cs and locale.cs; MONO_IOMAP does not ignore case here.
ln -sf Locale.cs "$RUN/System/locale.cs"
grep -q 'key="RootLocal"' "$RUN/System/GUI.exe.config" ||
    sed -i "s|<appSettings>|<appSettings>\n    <add key=\"RootLocal\" value=\"$RUN/Data/\" />|" "$RUN/System/GUI.exe.config"

if [ ! -d "$RUN/Server" ]; then
    mkdir -p "$RUN/Data/Docs" "$RUN/Server/Root" "$RUN/Server/Docs/Sub" "$RUN/Server/dev"
    cp "$STUBS/ucore32.dll" "$RUN/System/Locale.cs" "$RUN/Server/Root/"
    echo developer > "$RUN/Server/dev/dev"
    python3 - "$RUN" <<'PY'
import sys, zipfile, zlib, struct, datetime
run = sys.argv[1]
def product(path, title, extra=""):
    script = ("GetWord\tExecBegin\nMessage\nMessage\tInstalling %s\n"
              "ExtractFiles\t1\tdata\t*.*\t%s/Installed/%s\t0\nCheckAdmin\nMessage\n" % (title, run, title))
    with zipfile.ZipFile(path, "w") as z:
        z.writestr("RUN.CS", script.encode("utf-16-le"))
        z.writestr("LOCALE.CS", ("TAG: productTitle\nENG: %s\n" % title).encode("utf-16-le"))
        z.writestr("data/readme.txt", "%s %s\n" % (title, extra))
        if extra == "local":
            z.writestr("ROOT.CS", ('F:x\nName:ENG "Local product"\nDescription:ENG "Only on this machine"\n').encode("utf-16-le"))
    data = open(path, "rb").read()
    return "Size: %d\nHash: %x\nDate: %s" % (len(data), zlib.crc32(data), datetime.date.today().strftime("%d.%m.%Y 10:00"))
a = product(run + "/Server/Docs/a.zip", "ProductA")
b = product(run + "/Server/Docs/b.zip", "ProductB")
c = product(run + "/Server/Docs/Sub/c.zip", "ProductC")
product(run + "/Data/Docs/b.zip", "ProductB", "older")
product(run + "/Data/Docs/local.zip", "LocalProduct", "local")
def chunk(t, d): return struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d))
rows = b"".join(b"\x00" + bytes([40, 120 + y, 200]) * 320 for y in range(120))
open(run + "/Server/picture.png", "wb").write(b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", 320, 120, 8, 2, 0, 0, 0)) + chunk(b"IDAT", zlib.compress(rows)) + chunk(b"IEND", b""))
ind = lambda text, n: "\n".join("\t" * n + l for l in text.split("\n"))
root = """0
0
0
D:Docs
Name:ENG "Documents"
Description:ENG "Documents and tools"

\tF:a.zip
\tName:ENG "Product A"
\tDescription:ENG "A product on the server only"
%s

\tF:b.zip
\tName:ENG "Product B"
\tDescription:ENG "A product whose local copy differs"
%s

\tG:Tools
\tName:ENG "Tools"

\tN:Notice
\tName:ENG "Notice"
\tDescription:ENG "Read this first.\\nA second line."

\tU:Picture
\tName:ENG "Picture"
\tDescription:ENG "http://127.0.0.1:8021/picture.png#140"

\tD:Sub
\tName:ENG "Subfolder"
\tDescription:ENG "A subfolder"

\t\tF:c.zip
\t\tName:ENG "Product C"
\t\tDescription:ENG "A product in the subfolder"
%s

L:Site
Name:ENG "Web site"
Description:ENG "http://127.0.0.1:8021/"
Link:http://127.0.0.1:8021/
""" % (ind(a, 1), ind(b, 1), ind(c, 2))
open(run + "/Server/Root/Root.cs", "w").write(root)
PY
fi

if [ "$SERVERS" = 1 ]; then
    /usr/bin/python3 "$STUBS/ftpserver.py" "$RUN/Server" 2121 dev secret >"$RUN/ftp.log" 2>&1 &
    FTP=$!
    python3 -m http.server 8021 --bind 127.0.0.1 --directory "$RUN/Server" >"$RUN/http.log" 2>&1 &
    HTTP=$!
    trap 'kill $FTP $HTTP' EXIT
    sleep 1
fi

cd "$RUN/System"
export PATH="$STUBS:$PATH" MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then mono GUI.exe "${ARGS[@]}"; else xvfb-run -a mono GUI.exe "${ARGS[@]}"; fi
