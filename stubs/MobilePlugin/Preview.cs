// Stand-in for the third-party mobile plugin's preview base class and its MiniJSON namespace
// (named only by `using`), not the plugin.
using UnityEngine;

public class WPNFeaturePreview : MonoBehaviour
{
}

namespace MiniJSON { }
