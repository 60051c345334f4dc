# Shared preparation for test.sh and start.sh (sourced, not run): installs what is
# missing, builds the ODBC file-DSN shim, writes the ODBC configuration and a fresh
# working database, and starts the stand-in servers. Run as root.
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
WORK="$ROOT/.work"
mkdir -p "$WORK"

need=""
for p in mono-devel xvfb xauth unixodbc unixodbc-dev libsqliteodbc sqlite3 gcc openssl ca-certificates-mono python3; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null || exit 1
fi

# ODBC: the shim that lets Mono's wide SQLDriverConnectW open a FILEDSN=, mapped through MONO_CONFIG.
gcc -shared -fPIC -O2 -o "$WORK/libodbcfiledsn.so" "$ROOT/stubs/odbc/filedsn.c" -lodbc -ldl || exit 1
sed "s|</configuration>|<dllmap dll=\"libodbc.so.2\" target=\"$WORK/libodbcfiledsn.so\"/>\n</configuration>|" \
    /etc/mono/config > "$WORK/mono.config"
export MONO_CONFIG="$WORK/mono.config"
export MONO_IOMAP=all

export ODBCSYSINI="$WORK/odbc"
mkdir -p "$ODBCSYSINI"
cat > "$ODBCSYSINI/odbcinst.ini" <<INI
[ODBC]
FileDSNPath=$ODBCSYSINI

[SQLite3]
Description=SQLite3 ODBC Driver
Driver=libsqlite3odbc.so
Setup=libsqlite3odbc.so
INI
: > "$ODBCSYSINI/odbc.ini"
export ODBCINI="$ODBCSYSINI/odbc.ini"

# A fresh working database, and the file DSN named exactly as the code builds it.
export VALVIVEX_DB="$WORK/tipnet.db"
rm -f "$VALVIVEX_DB"
sqlite3 "$VALVIVEX_DB" < "$ROOT/db/tipnet.sql" || exit 1
printf '[ODBC]\nDRIVER=SQLite3\nDatabase=%s\n' "$VALVIVEX_DB" \
    > "$ODBCSYSINI/c:\\Program Files\\Common Files\\ODBC\\Data Sources\\tipnet.dsn"

# The programs the library launches, the fixed mail server name, and the processor's certificate
# (made for localhost and trusted for Mono).
export PATH="$ROOT/stubs/bin:$PATH"
grep -q "mail.example" /etc/hosts || echo "127.0.0.1 mail.example" >> /etc/hosts
if [ ! -f "$WORK/localhost.pem" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=localhost \
        -addext subjectAltName=DNS:localhost -keyout "$WORK/localhost.key" -out "$WORK/localhost.pem" 2>/dev/null || exit 1
    cert-sync --user "$WORK/localhost.pem" >/dev/null || exit 1
fi

# APP_ROOT is the working folder ('.'), where the start runs: the merchant application and the
# sales script the code opens from there (it names both docs\ and Docs\).
mkdir -p "$WORK/docs" "$WORK/Docs"
printf '%%PDF-1.4\n' > "$WORK/docs/MerchantApp.pdf"
printf 'Explain the consent and the payment schedule to the customer.\n' > "$WORK/Docs/ExplainScript.txt"

# The stand-in servers, stopped when the command that sourced this ends.
export VALVIVEX_MAIL="$WORK/mail"
rm -rf "$VALVIVEX_MAIL"; mkdir -p "$VALVIVEX_MAIL"
python3 "$ROOT/stubs/processor/processor.py" --port 8443 --cert "$WORK/localhost.pem" --key "$WORK/localhost.key" 2>"$WORK/processor.log" &
python3 "$ROOT/stubs/achnow/achnow.py" --port 8081 2>"$WORK/achnow.log" &
python3 "$ROOT/stubs/teledraft/teledraft.py" --port 8082 2>"$WORK/teledraft.log" &
python3 "$ROOT/stubs/smtp/smtp.py" --port 25 --dir "$VALVIVEX_MAIL" 2>"$WORK/smtp.log" &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
for port in 8443 8081 8082 25; do
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
done
