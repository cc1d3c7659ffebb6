#!/usr/bin/env python3
"""Rewrites OutOfBuild.props: the src files that don't compile yet, each with its reason.

Builds Program.csproj again and again, moving every src file with a compile error out of the build,
until the build passes. The Repeat items (a file that repeats another) are kept as they are; every
OutOfBuild entry is tried again. Usage, from the project root: python3 .ci/out-of-build.py
"""
import os, re, subprocess, sys, tempfile, collections
from xml.sax.saxutils import quoteattr

PROPS = "OutOfBuild.props"
here = os.path.dirname(os.path.abspath(__file__))
os.chdir(os.path.dirname(here))

owner = {}
parts_md = os.path.join("..", "shared", "notes", "parts.md")
if os.path.exists(parts_md):
    part = None
    for line in open(parts_md, encoding="utf-8"):
        m = re.match(r"## (\S+)", line)
        if m:
            part = m.group(1)
        elif part and line.strip() and not line.startswith("#"):
            for f in line.split():
                owner["src/" + f] = part

repeats = re.findall(r'^\s*<Repeat Include=.*$', open(PROPS, encoding="utf-8").read(), re.M)

def write(entries):
    lines = ["<Project>", "  <!-- The src files still out of the build, each with its reason.",
             "       Repeat: never built, it repeats another file. OutOfBuild: waits, for the reason given;",
             "       made by .ci/out-of-build.py. -->", "  <ItemGroup>"]
    lines += repeats
    for path in sorted(entries):
        lines.append(f'    <OutOfBuild Include="{path}" Reason={quoteattr(entries[path])} />')
    lines += ["  </ItemGroup>", "</Project>", ""]
    open(PROPS, "w", encoding="utf-8").write("\n".join(lines))

out = {}
art = tempfile.mkdtemp(prefix="outofbuild")
top = os.getcwd() + os.sep
for round_ in range(200):
    write(out)
    env = dict(os.environ, ArtifactsPath=art)
    text = subprocess.run(["dotnet", "build", "Program.csproj", "-nologo", "-v", "q", "-clp:NoSummary"],
                          capture_output=True, text=True, env=env).stdout
    first = collections.OrderedDict()
    other = []
    for m in re.finditer(r"^(.*?)\((\d+),\d+\): error (CS\d+): (.*?)(?: \[.*\])?$", text, re.M):
        path = m.group(1).strip().replace(top, "")
        i = path.find("src/")
        if i < 0:
            other.append(m.group(0))
            continue
        first.setdefault(path[i:], f"{m.group(3)} {m.group(4)}")
    if other:
        sys.exit("errors outside src:\n" + "\n".join(other[:20]))
    if not first:
        if "error" in text and " error " in text.lower() and "Build FAILED" in text:
            sys.exit(text[-3000:])
        break
    for path, msg in first.items():
        msg = re.sub(r"\s+", " ", msg)[:160]
        out[path] = f"part {owner.get(path, 'new')}: {msg}"
    print(f"round {round_}: {len(first)} more files out, {len(out)} in all", flush=True)
write(out)
print(f"{len(out)} src files out of the build")
