/*
 * Updates the riding display every frame: it copies the static speed and gear from BikeControl
 * into text labels and rotates the needle by the negative of BikeCamera.angleTemp.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeUIHandler : MonoBehaviour
{

    public Text speed,gear;
    public Image needle;
    int gearst;
    float thisAngle;

    public static bool bikeStopped;

    // Use this for initialization
    void Start () {
       
    }
	
	// Update is called once per frame
	void Update ()
    {
        gearst = BikeControl.gearTemp;
        speed.text = ((int)BikeControl.speedTemp).ToString();
        // Once bikeStopped is set, for example by the finish sequence, the shared speed is forced
        // to 0. The label was already written this frame, so it shows zero from the next frame on.
        if(bikeStopped)
        {
            BikeControl.speedTemp = 0;
        }
        // The gear shows as a green number when the gear is positive and speed is above 1, as a
        // red "R" when moving with gear 0 or below, and as a white "N" at speed 1 or less.
        if (gearst > 0 && BikeControl.speedTemp > 1) {
            gear.color = Color.green;
            gear.text = gearst.ToString();
        }
        else if(BikeControl.speedTemp > 1)
        {
            gear.color = Color.red;
            gear.text = "R";
        }
        else
        {
            gear.color = Color.white;
            gear.text = "N";
        }

       needle.rectTransform.rotation = Quaternion.Euler(0, 0, -BikeCamera.angleTemp);
    }
}
