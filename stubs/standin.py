"""Device stand-in framework (not the device: a plain stand-in so the program's own serial code can run).

Shared by the DTU stand-in (dtu.py) and the accessory-unit stand-in. Framing, as the program's
IO.DtuIO.DtuLink speaks it:
  request : "#<Title>" section lines and "Key=arg,arg" command lines (the DtuCmd lines), then an empty line
  answer  : "Serial=<serial, 4 hex digits>", the answer lines, then "OK" or "NG,<reason>"
Text lines, UTF-8, "\\r\\n". The device state is a dict, loaded from the JSON state file named on the
command line (missing keys take the defaults of each section module); what the program writes changes
it in memory only.

A section module defines SECTIONS = {"<Title>": handler}; handler(state, key, args) returns a list of
answer lines (or yields them, to stream), or raises Ng("reason"). Optional DEFAULTS = {...} merges
into the state for keys the file does not give.
"""
import glob
import importlib
import json
import os
import sys


class Ng(Exception):
    pass


def load_state(path, modules):
    state = {}
    for m in modules:
        for k, v in getattr(m, "DEFAULTS", {}).items():
            state[k] = json.loads(json.dumps(v))
    if path:
        with open(path, encoding="utf-8") as f:
            state.update(json.load(f))
    return state


def discover(prefix):
    here = os.path.dirname(os.path.abspath(__file__))
    sys.path.insert(0, here)
    mods = []
    for p in sorted(glob.glob(os.path.join(here, prefix + "*.py"))):
        mods.append(importlib.import_module(os.path.basename(p)[:-3]))
    return mods


def serve(state, modules, inp=None, out=None):
    inp = inp or sys.stdin.buffer
    out = out or sys.stdout.buffer
    sections = {}
    for m in modules:
        sections.update(getattr(m, "SECTIONS", {}))

    def send(line):
        out.write(line.encode("utf-8") + b"\r\n")
        out.flush()

    title = None
    answer = []
    error = None
    streamed = False
    for raw in inp:
        line = raw.decode("utf-8", "replace").strip("\r\n")
        if line == "":
            if title is None and not answer and error is None and not streamed:
                continue
            if not streamed:
                send("Serial=%04X" % state.get("serial", 0))
            for a in answer:
                send(a)
            send("OK" if error is None else "NG," + error)
            title, answer, error, streamed = None, [], None, False
            continue
        if error is not None:
            continue
        if line.startswith("#"):
            title = line[1:]
            if title not in sections:
                error = "unknown section " + title
            continue
        key, _, arg = line.partition("=")
        args = arg.split(",") if arg != "" else []
        try:
            if title is None:
                raise Ng("no section")
            result = sections[title](state, key, args)
            if result is None:
                continue
            if isinstance(result, list):
                answer.extend(result)
            else:
                # a generator streams its lines as they come (e.g. a scan)
                if not streamed:
                    send("Serial=%04X" % state.get("serial", 0))
                    streamed = True
                for a in answer:
                    send(a)
                answer = []
                for a in result:
                    send(a)
        except Ng as e:
            error = str(e)
        except (ValueError, IndexError, KeyError) as e:
            error = "bad command " + line
