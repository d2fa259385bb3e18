/*
 * Carries the message key and the clicked GameObject; the empty constructor leaves key at
 * Event_Stability_Change, value 0, and go null.
 */
using UnityEngine;

public class UIClickEventArgs : System.EventArgs {
    public UIClickEventArgs(EventMessage key, GameObject go) {
        this.key = key;
        this.go = go;
    }

    public UIClickEventArgs() {
    }

    public EventMessage key { get; set; }
    public GameObject go { get; set; }
}
