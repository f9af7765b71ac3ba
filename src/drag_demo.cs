using UnityEngine;

// On "char_main (1)" in main_demo beside lb_drag; its callers only switch it off and on, so it has no members.
public class drag_demo : MonoBehaviour {
}
