/*
 * On spawn, ends the run around the player: it destroys Player(Clone), loads the game-over screen
 * once, sets GAMEOVER, then pushes nearby stone rigidbodies. The active build type decides whether
 * PlayerCollider's PlayerCollision flag gates the first steps.
 */
using UnityEngine;

public class StoneExplosion : MonoBehaviour
{

    StoneExplosion instance;
    public Collider[] colliders;
    bool _done;
    // Use this for initialization
    void Start()
    {
        instance = this;
        GameObject gameobject = GameObject.Find("Player(Clone)");
		// Developer, Premium and FreeWithOutIAP builds act only when PlayerCollision is true;
		// other build types act unconditionally, and Explosion runs in both branches.
		if(ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Developer || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium ||  ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP){
        if (gameobject != null)
        {
            if (PlayerCollider.instance.PlayerCollision)
                Destroy(gameobject);
        }
        gameobject = GameObject.Find("GameOverScreen(Clone)");
        // Checking for an existing GameOverScreen(Clone) keeps a second explosion from loading the
        // screen again.
        if (gameobject == null)
        {
            if (PlayerCollider.instance.PlayerCollision)
            {
                GameObject.Find("MyScreenManager").GetComponent<ScreenManager>().LoadScreen("GameOverScreen");
                StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.GAMEOVER;
            }
        }
        Explosion();
		}
		else{
			if (gameobject != null)
			{
				Destroy(gameobject);
			}
			gameobject = GameObject.Find("GameOverScreen(Clone)");
			if (gameobject == null)
			{
				GameObject.Find("MyScreenManager").GetComponent<ScreenManager>().LoadScreen("GameOverScreen");
				StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.GAMEOVER;
			}
			Explosion();
		}
    }

    public void Explosion()
    {
        colliders = Physics.OverlapSphere(transform.position, 10);

        foreach (Collider hit in colliders)
        {
            if (hit.GetComponent<Rigidbody>())
                if (hit.GetComponent<Rigidbody>().transform.tag == "stone")
                {
                    // The force fades to zero at the 0.4 radius argument, so among the stones
                    // found within 10 units, only those very near the centre are pushed.
                    hit.GetComponent<Rigidbody>().AddExplosionForce(1, transform.position, 0.4f, 0.4f);
                    hit.GetComponent<Rigidbody>().AddExplosionForce(0.4f, Vector3.up, 0.2f, 0.2f);
                }
        }

    }
}
