using UnityEngine;

/// <summary>
/// Left-expansion button handler.
/// </summary>
public class ExpandLScript : MonoBehaviour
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
    //Left側の盤を拡張する処理
    public void ClickExpandL()
    {
        // Acts only while the manager is in an expansion-choice state (3 or 4).
        if(mangerScript.set_player == 3 || mangerScript.set_player == 4)
        {
            mangerScript.ExpansionL();
        }
    }
}
