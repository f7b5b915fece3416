"""DTU stand-in: SGnet radio checks, network scan and radio test (see dtu.py, standin.py).

#SnetScan.  "List="            -> per data node, in registered order: Node=<serial>,<product>,<enabled 1/0>[,<relay>...]
            "Scan=<serial>"    -> checks the node along its route, streamed:
                                  Dtk=<result>,<answering node>,0,<V>,<ports>
                                  (a silent node or relay: result 50 = no answer, answering node = last hop reached,
                                   0001 the DTU itself; no port lines follow)
                                  per HUB: Hub=<hub no.>,<serial>,<V>,<ports>  (hub no. 1, 2, ... within the node)
                                  per used port: Port=<hub no. (0: the node itself)>,<port from 0>,<T|H|D|E>
                                  per logger: TmSd=<hub no.>,<port>,<result>,<serial, decimal>,<multi 1/0>,<interval A min>,<interval B min>,<V>
#SnetTest.  "Test=<n>,<node>,..."  one test exchange along the nodes (relays, then the node tested, last):
                                  Result=<result>,<answering node>, then Rssi=D,<receiver>,<dBm> per hop going out
                                  and Rssi=U,<receiver>,<dBm> per hop coming back (to the last node reached)
Results are SnetRet numbers: 0 OK, 48 radio error, 50 no answer, 82 logger no answer. Serials are 4 hex digits.

State keys (radio fields added to the node entries of dtu_nodes.py; all optional):
  "snet_delay": 0.3                        seconds one radio exchange takes
  "data_nodes": [{"serial": 4097, ..., "answers": true, "batt": 3.6, "rssi": -60, "loss": 0,
                  "ports": [123456, {"hub": 12289, "batt": 3.3, "ports": [null, 123457]}, {"hub": 12290, "error": true}, null]}]
      answers false: the node is silent; loss: percent of test exchanges lost on the hop to it;
      a port holds null, a logger serial (its entry in "loggers", if any, gives the rest) or a HUB
      (error true: the HUB does not answer; a HUB with nothing on its ports shows D).
  "loggers": [{"serial": 123456, ..., "answers": true, "batt": 3.0, "interval_a": 10, "interval_b": 60}]
  Relays of a route are looked up in data_nodes, then keiho_nodes (same radio fields); an unknown relay is silent.
"""
import time

import standin

DEFAULTS = {
    "snet_delay": 0.3,
}

OK = 0
RADIO_NG = 0x30
RADIO_TIMEOUT = 0x32
TMSD_TIMEOUT = 0x52


def _serial(arg):
    if not arg or len(arg) > 4:
        raise standin.Ng("bad serial " + arg)
    return int(arg, 16)


def _radio(state, serial):
    for n in state.get("data_nodes", []) + state.get("keiho_nodes", []):
        if n["serial"] == serial:
            return n if n.get("answers", True) else None
    return None


def _logger(state, serial):
    for lg in state.get("loggers", []):
        if lg["serial"] == serial:
            return lg
    return {"serial": serial}


def _ports(state, owner, ports, hubs, delay):
    """Port, Hub and TmSd lines for the ports of one unit (owner: 0 the node, else its hub no.)."""
    for i, p in enumerate(ports):
        if p is None:
            continue
        if isinstance(p, dict):
            if p.get("error", False):
                yield "Port=%d,%d,E" % (owner, i)
            elif not any(x is not None for x in p.get("ports", [])):
                yield "Port=%d,%d,D" % (owner, i)
            else:
                hubs[0] += 1
                num = hubs[0]
                yield "Port=%d,%d,H" % (owner, i)
                yield "Hub=%d,%04X,%.1f,%d" % (num, p["hub"], float(p.get("batt", 3.3)), len(p["ports"]))
                for line in _ports(state, num, p["ports"], hubs, delay):
                    yield line
            continue
        lg = _logger(state, p)
        multi = lg.get("multi", False)
        time.sleep(delay)
        if lg.get("answers", True):
            yield "TmSd=%d,%d,%d,%d,%d,%d,%d,%.1f" % (owner, i, OK, p, 1 if multi else 0, lg.get("interval_a", 10),
                                                       lg.get("interval_b", 60) if multi else 0, float(lg.get("batt", 3.0)))
        else:
            yield "TmSd=%d,%d,%d,%d,0,0,0,0.0" % (owner, i, TMSD_TIMEOUT, p)
        yield "Port=%d,%d,T" % (owner, i)


def _scan(state, node):
    delay = float(state.get("snet_delay", 0.3))
    reached = 1
    for hop in node.get("route", []) + [node["serial"]]:
        time.sleep(delay)
        if _radio(state, hop) is None:
            time.sleep(delay)
            yield "Dtk=%d,%04X,0,0.0,0" % (RADIO_TIMEOUT, reached)
            return
        reached = hop
    ports = node.get("ports", [])
    yield "Dtk=%d,%04X,0,%.1f,%d" % (OK, node["serial"], float(node.get("batt", 3.6)), len(ports))
    for line in _ports(state, 0, ports, [0], delay):
        yield line


def scan(state, key, args):
    nodes = state.get("data_nodes", [])
    if key == "List":
        return [",".join(["Node=%04X" % n["serial"], str(n.get("product", 2)), "1" if n.get("enabled", True) else "0"]
                         + ["%04X" % r for r in n.get("route", [])]) for n in nodes]
    if key == "Scan":
        serial = _serial(args[0])
        for n in nodes:
            if n["serial"] == serial:
                return _scan(state, n)
        raise standin.Ng("no node %04X" % serial)
    raise standin.Ng("unknown command " + key)


def test(state, key, args):
    if key != "Test":
        raise standin.Ng("unknown command " + key)
    seq = int(args[0])
    route = [_serial(a) for a in args[1:]]
    if not route:
        raise standin.Ng("no node")
    time.sleep(float(state.get("snet_delay", 0.3)) / 3)
    result = OK
    reached = 1
    hops = []
    for hop in route:
        n = _radio(state, hop)
        if n is None:
            result = RADIO_TIMEOUT
            break
        loss = int(n.get("loss", 0))
        if (seq + 1) * loss // 100 > seq * loss // 100:
            result = RADIO_NG
            break
        hops.append((reached, hop, int(n.get("rssi", -60))))
        reached = hop
    lines = ["Result=%d,%04X" % (result, reached)]
    for frm, to, rssi in hops:
        lines.append("Rssi=D,%04X,%d" % (to, rssi + seq % 5 - 2))
    for frm, to, rssi in reversed(hops):
        lines.append("Rssi=U,%04X,%d" % (frm, rssi + (seq + 2) % 5 - 3))
    return lines


SECTIONS = {"SnetScan.": scan, "SnetTest.": test}
