#!/bin/sh
# Stand-in for an installed web browser (firefox, chrome or opera, by the name it is called by):
# it opens nothing, and appends its name and its arguments, one line a call, to $BROWSER_LOG.
echo "$(basename "$0") $*" >> "${BROWSER_LOG:-/tmp/lanmevo-host/browsers.log}"
