using UnityEngine;

/// <summary>
/// Right-expansion button handler.
/// </summary>
public class ExpandRScript : MonoBehaviour
{
    public MangerScript mangerScript;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //Rボタンが押された時の処理
    public void ClickExpandR()
    {
        // Acts only while the manager is in an expansion-choice state (3 or 4).
        if(mangerScript.set_player == 3 || mangerScript.set_player == 4)
        {
            mangerScript.ExpansionR();
        }
    }
}
