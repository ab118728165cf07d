// Stand-in for the CN Controls joystick plug-in: the axes come from the engine's input, and the
// camera keeps its offset to its target while enabled.
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }
    }
}

public class CNCameraFollow : MonoBehaviour
{
    public Transform targetObject;
    Transform followed;
    Vector3 offset;

    void Update()
    {
        if (targetObject == null) return;
        if (followed != targetObject) { followed = targetObject; offset = transform.position - targetObject.position; }
        transform.position = targetObject.position + offset;
    }
}
