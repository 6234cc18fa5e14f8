using UnityEngine;

/// <summary>
/// Down-expansion button handler.
/// </summary>
public class ExpandDScript : MonoBehaviour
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

    //Dボタンが押されたときに対応したMangerScriptのメソッド呼び出し
    public void ClickExpandD()
    {
        // Acts only while the manager is in an expansion-choice state (3 or 4).
        if(mangerScript.set_player == 3 || mangerScript.set_player == 4)
        {
            mangerScript.ExpansionD();
        }
    }
}
