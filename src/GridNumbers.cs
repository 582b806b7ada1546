/*
 * Each frame, fills four left and four matching right grid labels. In transform mode they show the
 * Grid1Val to Grid4Val numbers from Globals; otherwise they show the fixed operators /, x, + and
 * -.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridNumbers : MonoBehaviour {

    public Text LeftGrid1;
    public Text LeftGrid2;
    public Text LeftGrid3;
    public Text LeftGrid4;
    public Text RightGrid1;
    public Text RightGrid2;
    public Text RightGrid3;
    public Text RightGrid4;
   
    // Update is called once per frame
    void Update ()
    {
        // Both sides always show the same values, so Grid1Val feeds LeftGrid1 and RightGrid1
        // alike; the Globals defaults give 1 to 4.
        if (Globals.instanace.GameTransform)
        {

            LeftGrid1.text = Globals.instanace.Grid1Val.ToString();
            LeftGrid2.text = Globals.instanace.Grid2Val.ToString();
            LeftGrid3.text = Globals.instanace.Grid3Val.ToString();
            LeftGrid4.text = Globals.instanace.Grid4Val.ToString();
            RightGrid1.text = Globals.instanace.Grid1Val.ToString();
            RightGrid2.text = Globals.instanace.Grid2Val.ToString();
            RightGrid3.text = Globals.instanace.Grid3Val.ToString();
            RightGrid4.text = Globals.instanace.Grid4Val.ToString();
        }
        else
        {
            LeftGrid1.text = "/";
            LeftGrid2.text = "x";
            LeftGrid3.text = "+";
            LeftGrid4.text = "-";
            RightGrid1.text = "/";
            RightGrid2.text = "x";
            RightGrid3.text = "+";
            RightGrid4.text = "-";
        }
    }
}
