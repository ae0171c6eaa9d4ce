using UnityEngine;

/// <summary>
/// The enemy hit by a ballista arrow: the kill is counted, it stops and fades out.
/// </summary>
public class EnemieScript : MonoBehaviour
{
    public void hitArrowToEnemie()
    {
        GameSettings.Instance.enemieKilled();
        GetComponent<EnemiHoditBasicScript>().setStop();
        // The fade removes the enemy 4 s later.
        GetComponent<EnemieDeadTransparentFade>().show(1);
    }
}
