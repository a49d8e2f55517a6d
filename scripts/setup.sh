# Sourced by test.sh and start.sh: installs what is missing (Debian) and sets what Mono needs.
missing=""
for pkg in mono-devel libgdiplus xvfb xauth gcc libx11-dev openbox trayer xdotool; do
    dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
done
if [ -n "$missing" ]; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends $missing
fi
if ! command -v dotnet >/dev/null 2>&1; then
    curl -sSL https://dot.net/v1/dotnet-install.sh | bash -s -- --channel 8.0 --install-dir "$HOME/.dotnet"
    export PATH="$HOME/.dotnet:$PATH"
fi
# Mono takes its culture from LANG and maps Windows paths ("\", any case) with MONO_IOMAP.
export LANG="${LANG:-en_US.UTF-8}"
[ "$LANG" = "C" ] || [ "$LANG" = "C.UTF-8" ] && export LANG=en_US.UTF-8
export MONO_IOMAP=all
