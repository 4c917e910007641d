// Stand-in for the Curvy spline controller: it holds the speed along the spline; nothing moves here.
using UnityEngine;

namespace FluffyUnderware.Curvy.Controllers
{
    public class SplineController : MonoBehaviour
    {
        public float Speed;
    }
}
