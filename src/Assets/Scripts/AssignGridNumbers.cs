/*
 * Chooses four distinct numbers for the grid from the in-play flags in Globals and stores them in
 * Grid1Val to Grid4Val, which the bullet scripts use as operands for the four rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssignGridNumbers : MonoBehaviour
{
    //Assign Numbers to Grid
    void Start()
    {       
        int NumbersInPlayArraySetOnCount = 0;
        for (int i = 0; i < 9; i++)
        {
            if (Globals.instanace.NumbersInPlayArray[i])
            {
                NumbersInPlayArraySetOnCount++;
            }
        }

        // When no flag is set, numbers 1 and 2 are switched on in Globals itself, so that choice
        // lasts beyond this method.
        if (NumbersInPlayArraySetOnCount == 0)
        {
            Globals.instanace.NumbersInPlayArray[0] = true;
            Globals.instanace.NumbersInPlayArray[1] = true;
        }

        List<int> NumbersinPlay = new List<int>();
        List<int> NumbersAssigned = new List<int>();

        // Flag index i stands for the number i + 1, so the nine flags cover 1 to 9.
        for (int i = 0; i < 9; i++)
        {
            if (Globals.instanace.NumbersInPlayArray[i])
            {              
                NumbersinPlay.Add(i + 1);
            }
        }

        print(NumbersinPlay.Count);




        // Up to four in-play numbers are copied in ascending order; from five upward, four are
        // drawn at random so the grid varies.
        if (NumbersinPlay.Count < 5)
        {
            for (int i = 0; i < NumbersinPlay.Count; i++)
            {
                NumbersAssigned.Add(NumbersinPlay[i]);
            }
        }
        else
        {
            while (NumbersAssigned.Count < 4)
            {
                // Random.Range with int bounds excludes the upper bound, giving 1 to 10; draws
                // that are not in play or are already assigned are discarded and retried.
                int randomValue = Random.Range(1, 11);
                bool DupNumberFound = false;

                for (int j = 0; j < NumbersinPlay.Count; j++)
                {
                    if (randomValue == NumbersinPlay[j])
                    {
                        for (int k = 0; k < NumbersAssigned.Count; k++)
                        {
                            if (randomValue == NumbersAssigned[k])
                            {
                                DupNumberFound = true;
                            }
                        }

                        if (!DupNumberFound)
                        {
                            NumbersAssigned.Add(randomValue);
                        }
                    }
                }
            }


        }


        // Tops up to four slots with any unused value from 1 to 10; for example, with only 2 and 7
        // in play the grid gets 2, 7 and two other random numbers, possibly 10.
        while (NumbersAssigned.Count < 4)
        {
            int randomValue = Random.Range(1, 11);
            bool DupNumberFound = false;

            for (int i = 0; i < NumbersAssigned.Count; i++)
            {
                if (randomValue == NumbersAssigned[i])
                {
                    DupNumberFound = true;
                }
            }

            if (!DupNumberFound)
            {
                NumbersAssigned.Add(randomValue);
            }
        }

        print("value 1 = " + NumbersAssigned[0]);
        print("value 2 = " + NumbersAssigned[1]);
        print("value 3 = " + NumbersAssigned[2]);
        print("value 4 = " + NumbersAssigned[3]);

        Globals.instanace.Grid1Val = NumbersAssigned[0];
        Globals.instanace.Grid2Val = NumbersAssigned[1];
        Globals.instanace.Grid3Val = NumbersAssigned[2];
        Globals.instanace.Grid4Val = NumbersAssigned[3];
       

    }



}
