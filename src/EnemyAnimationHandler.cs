/*
 * Copies the opponent's spline controller speed every frame into this object's Animator float
 * "speed", so its animation follows how fast it moves.
 */
using UnityEngine;
using FluffyUnderware.Curvy.Controllers;

public class EnemyAnimationHandler : MonoBehaviour
{

    public GameObject oppPlayer;

    float speed;

    void Start()
    {

        speed = oppPlayer.GetComponent<SplineController>().Speed;

    }

    void Update()
    {
        speed = oppPlayer.GetComponent<SplineController>().Speed;
        this.GetComponent<Animator>().SetFloat("speed", speed);
    }


}
