"""DTU stand-in: basic settings and communication settings (see dtu.py, standin.py).

Every section takes the Set lines the program writes (over the port, and the same lines go in the
remote-control mails) and answers "Get=" with its current values as the same Set lines:
#Rcpt.    Address=<g>,<n>,<text>  Note=<g>,<n>,<text>  Type=<g>,<n>,<0-3>  BitFlag=<g>,<n>,<32 digits>
#Keiho.   Src=<i>,<node, 4 hex>,<ch>  Name=<i>,<text>  Subj=<i>,<text>  Body=<i>,<text>
#Teiki.   Interval BaseHour Subj Body          #Data.    Interval BaseHour IsUseLog MemMax
#Remote.  Interval BaseHour                    #Option.  RetryMax BattLimit CInTime CInSpan DelayTime
#Ap.      Apn User Pass                        #Smtp.    FromAddress ServerName Port IsUseAuth User Pass
#Pop.     ServerName Port User Pass
Texts run to the end of the line; "\\n" is a line break and "\\\\" a backslash.

State keys (a file may give only some fields; the rest keep their defaults):
  "rcpt":  [{"type": 1, "address": "a@example.com", "note": "", "flags": "1001" + "1" * 28}, ...]
           25 recipients in order group 0 number 0..4, group 1 ...; type 0 unused, 1 TO, 2 CC, 3 BCC
  "keiho": [{"node": "0001", "ch": 0, "name": "Filter1", "subj": "", "body": ""}, ...]   8 filters
  "teiki": {"Interval": 1440, "BaseHour": 9, "Subj": "", "Body": ""}
  "data":  {"Interval": 60, "BaseHour": 0, "IsUseLog": false, "MemMax": 100}
  "remote": {...}  "option": {...}  "ap": {...}  "smtp": {...}  "pop": {...}   (keys as the commands)
"""
import standin

INT, BOOL, REAL, TEXT = "int", "bool", "real", "text"

# section title -> (state key, {command: (type, default)})
FIELDS = {
    "Teiki.": ("teiki", {"Interval": (INT, 1440), "BaseHour": (INT, 9), "Subj": (TEXT, ""), "Body": (TEXT, "")}),
    "Data.": ("data", {"Interval": (INT, 60), "BaseHour": (INT, 0), "IsUseLog": (BOOL, False), "MemMax": (INT, 100)}),
    "Remote.": ("remote", {"Interval": (INT, 60), "BaseHour": (INT, 0)}),
    "Option.": ("option", {"RetryMax": (INT, 3), "BattLimit": (REAL, 10.5), "CInTime": (REAL, 0.5),
                           "CInSpan": (INT, 60), "DelayTime": (INT, 30)}),
    "Ap.": ("ap", {"Apn": (TEXT, ""), "User": (TEXT, ""), "Pass": (TEXT, "")}),
    "Smtp.": ("smtp", {"FromAddress": (TEXT, ""), "ServerName": (TEXT, ""), "Port": (INT, 587),
                       "IsUseAuth": (BOOL, True), "User": (TEXT, ""), "Pass": (TEXT, "")}),
    "Pop.": ("pop", {"ServerName": (TEXT, ""), "Port": (INT, 110), "User": (TEXT, ""), "Pass": (TEXT, "")}),
}
RCPT_COUNT, RCPT_NUMBERS, KEIHO_COUNT = 25, 5, 8
RCPT_DEFAULT = {"type": 0, "address": "", "note": "", "flags": "0001" + "1" * 28}

DEFAULTS = {"rcpt": [], "keiho": []}
for _title, (_key, _fields) in FIELDS.items():
    DEFAULTS[_key] = {k: v[1] for k, v in _fields.items()}


def escape(text):
    return text.replace("\\", "\\\\").replace("\r\n", "\\n").replace("\r", "\\n").replace("\n", "\\n")


def unescape(arg):
    out, i = [], 0
    while i < len(arg):
        if arg[i] == "\\" and i + 1 < len(arg):
            i += 1
            out.append("\r\n" if arg[i] == "n" else arg[i])
        else:
            out.append(arg[i])
        i += 1
    return "".join(out)


def to_value(kind, args):
    if kind == TEXT:
        return unescape(",".join(args))
    if len(args) != 1:
        raise ValueError(args)
    if kind == INT:
        return int(args[0])
    if kind == REAL:
        return float(args[0])
    if args[0] not in ("0", "1"):
        raise ValueError(args[0])
    return args[0] == "1"


def from_value(kind, value):
    if kind == TEXT:
        return escape(value)
    if kind == BOOL:
        return "1" if value else "0"
    if kind == REAL:
        return "%g" % value
    return str(value)


def section(title):
    key, fields = FIELDS[title]

    def handler(state, cmd, args):
        values = dict(DEFAULTS[key], **state.get(key, {}))
        state[key] = values
        if cmd == "Get":
            return ["%s=%s" % (k, from_value(fields[k][0], values[k])) for k in fields]
        if cmd not in fields:
            raise standin.Ng("unknown command " + cmd)
        value = to_value(fields[cmd][0], args)
        if cmd == "BaseHour" and not 0 <= value <= 23:
            raise standin.Ng("bad hour %d" % value)
        values[cmd] = value
        return []
    return handler


def _items(state, key, count, default):
    items = state.get(key, [])
    items = [dict(default(i), **(items[i] if i < len(items) else {})) for i in range(count)]
    state[key] = items
    return items


def rcpt(state, cmd, args):
    items = _items(state, "rcpt", RCPT_COUNT, lambda i: RCPT_DEFAULT)
    if cmd == "Get":
        lines = []
        for i, r in enumerate(items):
            g, n = divmod(i, RCPT_NUMBERS)
            lines += ["Address=%d,%d,%s" % (g, n, escape(r["address"])), "Note=%d,%d,%s" % (g, n, escape(r["note"])),
                      "Type=%d,%d,%d" % (g, n, r["type"]), "BitFlag=%d,%d,%s" % (g, n, r["flags"])]
        return lines
    g, n = int(args[0]), int(args[1])
    if not (0 <= g < RCPT_COUNT // RCPT_NUMBERS and 0 <= n < RCPT_NUMBERS):
        raise standin.Ng("bad recipient %d,%d" % (g, n))
    r = items[g * RCPT_NUMBERS + n]
    if cmd == "Address":
        r["address"] = unescape(",".join(args[2:]))
    elif cmd == "Note":
        r["note"] = unescape(",".join(args[2:]))
    elif cmd == "Type":
        if int(args[2]) not in (0, 1, 2, 3):
            raise standin.Ng("bad type " + args[2])
        r["type"] = int(args[2])
    elif cmd == "BitFlag":
        if len(args[2]) != 32 or set(args[2]) - set("01"):
            raise standin.Ng("bad flags " + args[2])
        r["flags"] = args[2]
    else:
        raise standin.Ng("unknown command " + cmd)
    return []


def keiho(state, cmd, args):
    items = _items(state, "keiho", KEIHO_COUNT,
                   lambda i: {"node": "0000", "ch": 0, "name": "Filter%d" % (i + 1), "subj": "", "body": ""})
    if cmd == "Get":
        lines = []
        for i, k in enumerate(items):
            lines += ["Src=%d,%04X,%d" % (i, int(k["node"], 16), k["ch"]), "Name=%d,%s" % (i, escape(k["name"])),
                      "Subj=%d,%s" % (i, escape(k["subj"])), "Body=%d,%s" % (i, escape(k["body"]))]
        return lines
    i = int(args[0])
    if not 0 <= i < KEIHO_COUNT:
        raise standin.Ng("bad filter %d" % i)
    k = items[i]
    if cmd == "Src":
        k["node"], k["ch"] = "%04X" % int(args[1], 16), int(args[2])
    elif cmd in ("Name", "Subj", "Body"):
        k[cmd.lower()] = unescape(",".join(args[1:]))
    else:
        raise standin.Ng("unknown command " + cmd)
    return []


SECTIONS = {title: section(title) for title in FIELDS}
SECTIONS.update({"Rcpt.": rcpt, "Keiho.": keiho})
