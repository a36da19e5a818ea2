/*
 * Keeps one instance of this component alive across scene loads; any later copy seen in Awake
 * destroys its own GameObject instead.
 */
using UnityEngine;

public class CheckDestroy : MonoBehaviour
{
    private static CheckDestroy instance = null;
    public static CheckDestroy Instance
    {
        get
        {
            return instance;  
        }
    }
    void Awake(){
        if(instance != null && instance != this){
            Destroy(this.gameObject);
            return;
        }
        else{
            instance = this;
        }

        DontDestroyOnLoad(gameObject);
    }
}
