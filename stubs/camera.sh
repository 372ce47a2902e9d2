#!/usr/bin/env bash
# Stand-in for the webcam program (a device and its software, not rebuilt here): every second it
# overwrites the image given as $1 with a new small JPEG made by ImageMagick, a black block moving
# across a white field, so that watching finds motion by itself. Stop it with Ctrl+C.
set -e
for ((i = 0; ; i++)); do
  x=$((i % 6 * 20))
  convert -size 160x120 xc:white -fill black -draw "rectangle $x,30 $((x + 40)),90" "$1"
  sleep 1
done
