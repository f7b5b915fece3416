"""DTU stand-in: status and log sections (see dtu.py, standin.py).

#Status.  "Get="          -> Version=<revision, 4 hex>, Calendar=<yymmddhhmmss>, BattValue=<V>, Active=<1/0>
#Log.     "Read=1,<n>"    -> the newest n log records (0: all), oldest first, one per line in the
                             form Log.Create reads / Log.Export writes:
                             event(4 hex),yymmddhhmmss,voltage(tenths of V, hex),type(hex),result(hex),params(hex)

State keys:
  "revision": "0102"               firmware revision, 4 hex digits (shown as version 1.02)
  "clock": "2024-03-15 09:30:45"   DTU clock when the stand-in starts; it runs on from there (null: host clock)
  "voltage": 12.3                  supply voltage in V
  "active": true                   operating state (true: 稼働中)
  "logs": ["0001,240315093045,7B,01,0000,01020000000000000000", ...]   log records, oldest first
"""
import datetime
import time

import standin

DEFAULTS = {
    "revision": "0102",
    "clock": None,
    "voltage": 12.0,
    "active": True,
    "logs": [],
}

_START = time.time()


def _clock(state):
    if not state.get("clock"):
        return datetime.datetime.now()
    base = datetime.datetime.strptime(state["clock"], "%Y-%m-%d %H:%M:%S")
    return base + datetime.timedelta(seconds=int(time.time() - _START))


def status(state, key, args):
    if key != "Get":
        raise standin.Ng("unknown command " + key)
    return [
        "Version=%04X" % int(state["revision"], 16),
        "Calendar=" + _clock(state).strftime("%y%m%d%H%M%S"),
        "BattValue=%.1f" % float(state["voltage"]),
        "Active=%d" % (1 if state["active"] else 0),
    ]


def log(state, key, args):
    if key != "Read":
        raise standin.Ng("unknown command " + key)
    count = int(args[1]) if len(args) > 1 else 0
    logs = state["logs"]
    return list(logs[-count:] if count > 0 else logs)


SECTIONS = {"Status.": status, "Log.": log}
