/*
 * Each frame shows camTargetRef's floored x and z as four-digit text (12.7 becomes 0012, -3.2
 * becomes -0004), and does nothing while camTargetRef is unset.
 */
using UnityEngine.UI;
using UnityEngine;

public class MiniCarteCrd : MonoBehaviour {

    public Text TXTWord;
    public Text TXTNum_X;
    public Text TXTNum_Z;
    public Transform camTargetRef;


    void Update() {
        if (camTargetRef) {
            TXTNum_X.text = Mathf.FloorToInt(camTargetRef.position.x).ToString("0000");
            TXTNum_Z.text = Mathf.FloorToInt(camTargetRef.position.z).ToString("0000");
        }
    }
}
