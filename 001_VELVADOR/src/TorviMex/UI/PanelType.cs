/*
 * Names each kind of UI panel, with None standing for no panel.
 */
using UnityEngine;

namespace TorviMex.UI
{
    public enum PanelType
    {
        None,
        Map_Panel,
        LevelSelect_Panel,
        Garage_Panel,
        Store_Panel,
        Options_Panel,
        Quit_Panel
    }
}
