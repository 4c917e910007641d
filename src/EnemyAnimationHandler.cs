using UnityEngine;
using FluffyUnderware.Curvy.Controllers;

public class EnemyAnimationHandler : MonoBehaviour
{

    public GameObject oppPlayer;

    float temp;

    void Start()
    {

        temp = oppPlayer.GetComponent<SplineController>().Speed;

    }

    void Update()
    {
        // Read every frame, so the animation follows changes to the opponent's spline speed.
        temp = oppPlayer.GetComponent<SplineController>().Speed;
        this.GetComponent<Animator>().SetFloat("speed", temp);
    }


}
