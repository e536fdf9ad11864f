#!/usr/bin/env python3
# GRBL stand-in: a plain stand-in for a GRBL 1.1 laser controller, so LGrbl can be run and tested without
# the device. It opens a pseudo-terminal, links it as a serial device name that Mono lists (default
# /dev/ttyUSB-grbl; making it needs root; the link is removed at exit) and answers what it is sent:
# "ok" for every line, but "error:1" for one with a character where a word's letter is expected (as in
# "X1,Y2"); "?" (acted on at once, wherever it stands) with <Idle|MPos:x,y,z|FS:0,0> at the
# position the moves so far reached (G0/G1/G2/G3 X Y Z in G90 or G91, G92 setting the origin of later
# G90 moves; moves end at once); $G with the modal state in brackets; $X with the unlock message.
# Replies end in "\r\n". It prints what it receives (<<), sends (>>) and when the port is closed (--).
# Usage: python3 stubs/grbl/grbl.py [/dev/ttyUSB-name]
import atexit, os, pty, re, select, signal, sys, time, tty

link = sys.argv[1] if len(sys.argv) > 1 else '/dev/ttyUSB-grbl'
master, slave = pty.openpty()
tty.setraw(slave)
if os.path.islink(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
os.close(slave)
atexit.register(lambda: os.path.islink(link) and os.remove(link))
signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))

pos, origin = [0.0, 0.0, 0.0], [0.0, 0.0, 0.0]
motion, distance, spindle, feed, speed = 'G0', 'G90', 'M5', 0.0, 0.0


def send(text):
    print('>>', text, flush=True)
    try:
        os.write(master, (text + '\r\n').encode())
    except OSError:
        pass


def run(line):
    global motion, distance, spindle, feed, speed
    print('<<', line, flush=True)
    code = re.sub(r'\(.*?\)|;.*|\?|\s', '', line).upper()
    if code == '$G':
        send('[GC:%s G54 G17 G21 %s G94 %s M9 T0 F%g S%g]' % (motion, distance, spindle, feed, speed))
    elif code == '$X':
        send('[MSG:Caution: Unlocked]')
    elif not code.startswith('$') and not re.fullmatch(r'([A-Z][-+]?[\d.]*)*', code):
        send('error:1')
        return
    elif not code.startswith('$'):
        axes, g92 = {}, False
        for letter, number in re.findall(r'([A-Z])([-+]?[\d.]+)', code):
            v = float(number)
            if letter == 'G' and v in (0, 1, 2, 3):
                motion = 'G%d' % v
            elif letter == 'G' and v in (90, 91):
                distance = 'G%d' % v
            elif letter == 'G' and v == 92:
                g92 = True
            elif letter == 'M' and v in (3, 4, 5):
                spindle = 'M%d' % v
            elif letter == 'F':
                feed = v
            elif letter == 'S':
                speed = v
            elif letter in 'XYZ':
                axes['XYZ'.index(letter)] = v
        for i, v in axes.items():
            if g92:
                origin[i] = pos[i] - v
            elif distance == 'G91':
                pos[i] += v
            else:
                pos[i] = origin[i] + v
    send('ok')


poll, line, opened = select.poll(), '', False
poll.register(master, select.POLLIN)
while True:
    if poll.poll()[0][1] & select.POLLHUP:
        # No program holds the port: wait until one opens it again.
        if opened:
            print('-- port closed', flush=True)
        line, opened = '', False
        time.sleep(0.05)
        continue
    opened = True
    for c in os.read(master, 1024).decode('latin-1'):
        if c == '?':
            send('<Idle|MPos:%.3f,%.3f,%.3f|FS:0,0>' % tuple(pos))
        if c in '\r\n':
            run(line)
            line = ''
        elif c >= ' ':
            line += c
