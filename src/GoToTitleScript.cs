using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GoToTitleScript : MonoBehaviour
{
    public AudioClip sound1;
    public AudioSource audioSource;
    private bool pushed = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    //ゲーム終了時にタイトルに戻る処理
    public void GameEnd()
    {
        if(!pushed){
            audioSource.PlayOneShot(sound1);
            pushed = true;
            // Delayed so the sound is heard before the title scene loads.
            this.Invoke("GoToTitleScene", 0.7f);
        }
    }

    //タイトルに飛ぶ
    public void GoToTitleScene()
    {
        SceneManager.LoadScene("Title");

    }
}
