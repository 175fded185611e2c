#!/usr/bin/env bash
# Stand-in for the suite's port-closing tool (tool\closeprot.bat) on this machine: appends
# `closeprot.bat` to $STUB_STATE/commands.log and ends.
echo closeprot.bat >> "${STUB_STATE:?STUB_STATE is not set}/commands.log"
