using UnityEngine;
//när enemy träffas
using UnityEngine.SceneManagement;
public class Destroy : MonoBehaviour
{
    //när enemy "dör" ska skottet förstöras och spelet startas om 
    void DestroyShip()
    {
        // Removes this object first, then loads the menu scene, ending the round.
        Destroy(this.gameObject);
        SceneManager.LoadScene("Meny");
    }
}
