"""DTU stand-in: the nodes registered on the DTU (see dtu.py, standin.py).

#DataNode.   "Get="                      -> per data node, in registered order:
                                            Node=<serial, 4 hex>,<product>,<revision, 4 hex>
                                            Param=<serial>,<enabled 1/0>[,<relay serial>...]
             "Param=<serial>,<1/0>[,<relay>...]"   sets enabled and the relay route (none: direct)
             "Del=<serial>"  "Clear="    deletes one node / all nodes
             "Order=<serial>,..."        new order; must name every registered node once
#KeihoNode.  "Get="                      -> per alarm/relay node:
                                            Node=<serial>,<product>,<revision>,<V>,<lost 1/0>,<last rx yymmddhhmmss or empty>
                                            Enabled=<serial>,<1/0>
             "Enabled=<serial>,<1/0>"  "Del=<serial>"  "Clear="
#TmSdNode.   "Get="                      -> per data logger:
                                            Node=<serial, decimal>,<multi 1/0>,<last update yymmddhhmmss or empty>,<pos A>,<pos B>
A serial that is not registered answers NG.

State keys (base fields; the SGnet stand-in adds its radio fields to the same entries):
  "data_nodes":  [{"serial": 4097, "product": 2, "enabled": true, "route": [4098], "revision": "0102"}, ...]
  "keiho_nodes": [{"serial": 8193, "product": 4, "enabled": true, "revision": "0100", "batt": 3.6,
                   "lost": false, "last_rx": "2024-03-15 09:30:00"}, ...]
  "loggers":     [{"serial": 123456, "multi": false, "last_update": "2024-03-15 09:00:00", "pos_a": 10, "pos_b": 0}, ...]
  serial/product/route are ints (product: ProductID number, DTK=2 ALU=4 ALK=5 RPT=6); missing fields take defaults.
"""
import datetime

import standin

DEFAULTS = {
    "data_nodes": [],
    "keiho_nodes": [],
    "loggers": [],
}


def _serial(arg):
    if not arg or len(arg) > 4:
        raise standin.Ng("bad serial " + arg)
    return int(arg, 16)


def _flag(arg):
    if arg not in ("0", "1"):
        raise standin.Ng("bad flag " + arg)
    return arg == "1"


def _find(nodes, serial):
    for n in nodes:
        if n["serial"] == serial:
            return n
    raise standin.Ng("no node %04X" % serial)


def _time(text):
    if not text:
        return ""
    return datetime.datetime.strptime(text, "%Y-%m-%d %H:%M:%S").strftime("%y%m%d%H%M%S")


def data_node(state, key, args):
    nodes = state["data_nodes"]
    if key == "Get":
        lines = []
        for n in nodes:
            lines.append("Node=%04X,%d,%04X" % (n["serial"], n.get("product", 2), int(n.get("revision", "0100"), 16)))
            lines.append(",".join(["Param=%04X" % n["serial"], "1" if n.get("enabled", True) else "0"]
                                  + ["%04X" % r for r in n.get("route", [])]))
        return lines
    if key == "Param":
        node = _find(nodes, _serial(args[0]))
        enabled = _flag(args[1])
        route = [_serial(a) for a in args[2:]]
        node["enabled"] = enabled
        node["route"] = route
        return []
    if key == "Del":
        nodes.remove(_find(nodes, _serial(args[0])))
        return []
    if key == "Clear":
        del nodes[:]
        return []
    if key == "Order":
        order = [_serial(a) for a in args]
        if sorted(order) != sorted(n["serial"] for n in nodes):
            raise standin.Ng("order does not match the registered nodes")
        nodes[:] = [_find(nodes, s) for s in order]
        return []
    raise standin.Ng("unknown command " + key)


def keiho_node(state, key, args):
    nodes = state["keiho_nodes"]
    if key == "Get":
        lines = []
        for n in nodes:
            lines.append("Node=%04X,%d,%04X,%.1f,%d,%s" % (
                n["serial"], n.get("product", 4), int(n.get("revision", "0100"), 16), float(n.get("batt", 3.6)),
                1 if n.get("lost", False) else 0, _time(n.get("last_rx", ""))))
            lines.append("Enabled=%04X,%d" % (n["serial"], 1 if n.get("enabled", True) else 0))
        return lines
    if key == "Enabled":
        node = _find(nodes, _serial(args[0]))
        node["enabled"] = _flag(args[1])
        return []
    if key == "Del":
        nodes.remove(_find(nodes, _serial(args[0])))
        return []
    if key == "Clear":
        del nodes[:]
        return []
    raise standin.Ng("unknown command " + key)


def tmsd_node(state, key, args):
    if key != "Get":
        raise standin.Ng("unknown command " + key)
    return ["Node=%d,%d,%s,%d,%d" % (n["serial"], 1 if n.get("multi", False) else 0, _time(n.get("last_update", "")),
                                     n.get("pos_a", 0), n.get("pos_b", 0))
            for n in state["loggers"]]


SECTIONS = {"DataNode.": data_node, "KeihoNode.": keiho_node, "TmSdNode.": tmsd_node}
