/*
 * Base for shooters: BaseStart picks the pool for the bullet type from Manager, and Fire plays the
 * sound and activates a pooled bullet at the shooter's position.
 */
using UnityEngine;

public class Shooter : MonoBehaviour 
{
		public BulletType myBulletType;
		protected ObjectPoolerScript myBulletPoolerScript;
		GameObject bullet;
		public AudioSource myAudioSource;

		public enum BulletType {Standard, PlayerShockwave}
	
		/// <summary>
		/// Must run before Fire, which uses the chosen pool.
		/// </summary>
		protected void BaseStart ()
		{
			if (myBulletType == BulletType.Standard) 
			{
				myBulletPoolerScript = Manager.instance.standardBulletPooler;
			}
			else if (myBulletType == BulletType.PlayerShockwave)
			{
				myBulletPoolerScript = Manager.instance.playerBulletPooler;
			}
		}

		protected void Fire ()
		{
			myAudioSource.Play ();
			bullet = myBulletPoolerScript.GetPooledObject ();
			bullet.transform.position = transform.position;
			bullet.SetActive (true);
		}

		void OnDisable ()
		{
			CancelInvoke ("Fire");
		}
}
