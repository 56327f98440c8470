/*
 * Sets the object's walking animation speed and hides it outside mission 4, on reaching its
 * waypoint, or while the pause flag is false.
 */
using UnityEngine;

public class ExhibitionButcher : MonoBehaviour
{
	private Animator anim;
	public Transform waypoint;
	private void Start()
	{
		anim = GetComponent<Animator>();
        anim.SetFloat("Speed", 10f);
        if (GlobalInfo.MainGameInfo.currentMission != 4)
        {
            gameObject.SetActive(false);
        }
	}
	
    private void Update()
	{
		// Coming within 3 units counts as arrival; the object is deactivated, not destroyed.
		if (Vector3.Distance(transform.position, waypoint.position) < 3f)
        {
			gameObject.SetActive(false);
		}
        if (GlobalInfo.MainGameInfo.pauseFlag == false)
        {
            gameObject.SetActive(false);
        }
    }
}
