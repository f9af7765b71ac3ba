// Stand-in for the Highlighting System plug-in's camera effect (not the plug-in): only its
// enabled flag matters here.
using UnityEngine;

public class HighlightingEffect : MonoBehaviour { }
