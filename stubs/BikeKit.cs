// Stand-in for the bike kit's scripts: what the bike's physics, camera and animation publish.
// The host sets speed, gear and angle, and reports a crash.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
    public static float speedTemp;
    public static int gearTemp;
}

public class BikeCamera : MonoBehaviour
{
    public static float angleTemp;
}

public class BikeAnimation : MonoBehaviour
{
    public static bool crashed;
    public static bool watched;

    // A new or restarted level does not begin crashed.
    void Start()
    {
        crashed = false;
        watched = false;
    }
}
