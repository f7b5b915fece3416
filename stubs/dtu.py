"""DTU stand-in: a plain stand-in for the field data terminal unit (the device is not rebuilt).

Run on the far end of a pty:  socat pty,raw,echo=0,link=/tmp/ttyDTU EXEC:"python3 stubs/dtu.py state.json",pty,raw,echo=0
Framing: see standin.py. Each section of the DTU is answered by a module stubs/dtu_<area>.py.
"""
import sys

import standin

if __name__ == "__main__":
    mods = standin.discover("dtu_")
    standin.serve(standin.load_state(sys.argv[1] if len(sys.argv) > 1 else None, mods), mods)
