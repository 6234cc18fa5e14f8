using UnityEngine;

/// <summary>
/// Up-expansion button handler.
/// </summary>
public class ExpandUScript : MonoBehaviour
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
    //Uボタンが押された時の処理
    public void ClickExpandU()
    {
        // Acts only while the manager is in an expansion-choice state (3 or 4).
        if(mangerScript.set_player == 3 || mangerScript.set_player == 4)
        {
            mangerScript.ExpansionU();
        }
    }
}
