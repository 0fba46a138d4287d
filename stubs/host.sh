#!/bin/bash
# Stand-in for the Windows machine that the switcher runs on: makes a fresh registry for Mono's
# registry emulation in $LANMEVO_HOST (default /tmp/lanmevo-host; a later run starts clean),
# fills it as Windows has it with three stand-in browsers (stubs/browser.sh behind the names
# firefox, chrome and opera; Chrome is the user's default), and runs COMMAND there.
# Usage: stubs/host.sh COMMAND [ARGS...]
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
host=${LANMEVO_HOST:-/tmp/lanmevo-host}
rm -rf "$host"
mkdir -p "$host/browsers" "$host/home" "$host/ProgramData"
for b in firefox chrome opera; do ln -s "$stubs/browser.sh" "$host/browsers/$b"; done
export HOME=$host/home MONO_REGISTRY_PATH=$host/registry BROWSER_LOG=$host/browsers.log

# key STORE 'KEY\PATH' [NAME=VALUE]... : a key as Mono keeps it, a folder with values.xml.
key() {
    local dir
    dir=$1/$(printf '%s' "$2" | tr 'A-Z\\' 'a-z/')
    shift 2
    mkdir -p "$dir"
    {
        echo "<values>"
        for v in "$@"; do echo "<value name=\"${v%%=*}\" type=\"string\">${v#*=}</value>"; done
        echo "</values>"
    } > "$dir/values.xml"
}
lm=$MONO_REGISTRY_PATH/LocalMachine
cr=$MONO_REGISTRY_PATH/ClassesRoot
cu=$HOME/.mono/registry/CurrentUser
clients='SOFTWARE\Clients\StartMenuInternet'
key "$lm" "$clients\FIREFOX.EXE" "=Mozilla Firefox"
key "$lm" "$clients\FIREFOX.EXE\shell\open\command" "=$host/browsers/firefox"
key "$lm" "$clients\FIREFOX.EXE\Capabilities\URLAssociations" "http=FirefoxURL"
key "$cr" 'FirefoxURL\shell\open\command' "=\"$host/browsers/firefox\" -url \"%1\""
key "$lm" "$clients\Google Chrome" "=Google Chrome"
key "$lm" "$clients\Google Chrome\shell\open\command" "=$host/browsers/chrome"
key "$lm" "$clients\Google Chrome\Capabilities\URLAssociations" "http=ChromeHTML"
key "$cr" 'ChromeHTML\shell\open\command' "=\"$host/browsers/chrome\" -- \"%1\""
# Opera has no URL association: the engine builds its URL command from the start command.
key "$lm" "$clients\Opera" "=Opera"
key "$lm" "$clients\Opera\shell\open\command" "=$host/browsers/opera"
key "$cu" 'Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice' "Progid=ChromeHTML"
key "$cu" 'Software\Classes'
key "$cu" 'Software\Clients\StartMenuInternet'

# The program's files under CommonApplicationData (Mono's is /usr/share) live in the host too.
data="/usr/share/PRIRONOR Browser Switcher"
mkdir -p "$data"
# Mono maps only well-known Windows accounts; SetAsDefaultBrowser builds an access rule for
# UserDomainName\UserName, which maps as BUILTIN\Administrators.
exec unshare -u -m bash -c 'mount --bind "$0" "$1" && hostname BUILTIN && USER=Administrators exec "${@:2}"' \
    "$host/ProgramData" "$data" "$@"
