"""DTU stand-in: LTE state and the in-house setup (see dtu.py, standin.py).

#Lte.    "Get=AntLv"  -> AntLv=<antenna level 0-5>,<RSSI dBm>
         "Get=Sim"    -> one "Sim=<text>" line per line of the SIM card information, as the DTU reports it
#Setup.  "SerialNum=<4 hex>"       writes the DTU serial number (state "serial", answered in every Serial= line)
         "Clock=<yymmddhhmmss>"    sets the DTU clock (state "clock" of dtu_status.py; it runs on from there)
         "Get="                    -> SerialNum=<4 hex>, Clock=<yymmddhhmmss>

State keys:
  "lte_antlv": 3                   antenna level the DTU measures
  "lte_rssi": -71                  RSSI in dBm
  "sim": ["ICCID: 8981...", ...]   SIM card information lines ([] : the DTU answers NG, no SIM card)
"""
import datetime
import time

import dtu_status
import standin

DEFAULTS = {
    "lte_antlv": 3,
    "lte_rssi": -71,
    "sim": [
        "ICCID: 8981100022233344455",
        "IMSI: 440103123456789",
        "MSISDN: 07012345678",
    ],
}


def lte(state, key, args):
    if key != "Get" or len(args) != 1:
        raise standin.Ng("unknown command " + key)
    if args[0] == "AntLv":
        return ["AntLv=%d,%d" % (int(state["lte_antlv"]), int(state["lte_rssi"]))]
    if args[0] == "Sim":
        if not state["sim"]:
            raise standin.Ng("no SIM card")
        return ["Sim=" + line for line in state["sim"]]
    raise standin.Ng("unknown item " + args[0])


def setup(state, key, args):
    if key == "SerialNum":
        state["serial"] = int(args[0], 16)
        return []
    if key == "Clock":
        clock = datetime.datetime.strptime(args[0], "%y%m%d%H%M%S")
        # dtu_status runs the clock on from its start: store the base that reads as the given time now
        base = clock - datetime.timedelta(seconds=int(time.time() - dtu_status._START))
        state["clock"] = base.strftime("%Y-%m-%d %H:%M:%S")
        return []
    if key == "Get":
        return ["SerialNum=%04X" % state.get("serial", 0),
                "Clock=" + dtu_status._clock(state).strftime("%y%m%d%H%M%S")]
    raise standin.Ng("unknown command " + key)


SECTIONS = {"Lte.": lte, "Setup.": setup}
