using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameStartScript : MonoBehaviour
{
    public AudioClip sound1;
    public AudioSource audioSource;
    //2回ボタンを押されないフラグ
    private bool pushed = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //ESCキーが押されたらゲームを終了する処理
        if (Input.GetKey(KeyCode.Escape))
        {
             // GetKey fires every frame the key is held, so any press quits.
             Application.Quit();
        }
    }
    public void GameStart()
    {
        //2回push出来ないようにif文で囲んでいる
        if(!pushed){
            audioSource.PlayOneShot(sound1);
            pushed = true;
            // The 0.7 s delay lets the click sound play before the scene change; the flag keeps
            // repeat clicks from queueing extra loads.
            this.Invoke("GoToGameScene", 0.7f);
        }
    }

    //ゲームシーンに移動する
    public void GoToGameScene()
    {
        // The scene name must match a scene in the build settings.
        SceneManager.LoadScene("Game");
    }
}
