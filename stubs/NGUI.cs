// Stand-in for the NGUI widget kit.
using UnityEngine;

public class UIButton : MonoBehaviour { public bool isEnabled = true; }

public class UILabel : MonoBehaviour { public string text; public Font trueTypeFont; }
