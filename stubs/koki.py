"""Accessory-unit stand-in: a plain stand-in for one accessory unit (DTK, HUB, ALU, ALK or RPT) on the
accessory port, in the same framing as the DTU (see standin.py).

Run on the far end of a second pty:
  socat pty,raw,echo=0,link=/tmp/ttyKOKI EXEC:"python3 stubs/koki.py koki.json",pty,raw,echo=0

#Koki.     "Get="                -> Type=<ProductID number>, SerialNum=<4 hex>
           "SerialNum=<4 hex>"   writes the unit's serial number
#KokiLog.  "Read="               -> one "Log=<text>" line per log line, oldest first
           "Clear="              erases the log

State keys:
  "serial": 4660                   the unit's serial number (answered in every Serial= line)
  "type": 2                        ProductID number (src/Enum/ProductID.cs): 2 DTK, 3 HUB, 4 ALU, 5 ALK, 6 RPT
  "logs": ["24/03/15 09:30:45 起動", ...]   log lines, oldest first
"""
import sys

import standin

DEFAULTS = {
    "serial": 1,
    "type": 2,
    "logs": [],
}


def koki(state, key, args):
    if key == "Get":
        return ["Type=%d" % int(state["type"]), "SerialNum=%04X" % state["serial"]]
    if key == "SerialNum":
        state["serial"] = int(args[0], 16)
        return []
    raise standin.Ng("unknown command " + key)


def koki_log(state, key, args):
    if key == "Read":
        # streamed, as a unit sends a long log
        return ("Log=" + line for line in list(state["logs"]))
    if key == "Clear":
        state["logs"] = []
        return []
    raise standin.Ng("unknown command " + key)


SECTIONS = {"Koki.": koki, "KokiLog.": koki_log}

if __name__ == "__main__":
    mods = [sys.modules[__name__]]
    standin.serve(standin.load_state(sys.argv[1] if len(sys.argv) > 1 else None, mods), mods)
