// The attack clips' motion, the scene's part: while the animal plays an attack clip, its paw swings.
using UnityEngine;

/// <summary>
/// On an animal's Paw: while the parent's Animation plays an attack clip, the paw swings from where
/// it rests out to its reach and back, each half second; a clip that does not loop swings once.
/// </summary>
public class PawSwing : MonoBehaviour
{
	static readonly string[] AttackClips = { "Attack", "JumpAttack", "DogAttack", "CatAttack" };
	const float Swing = 0.5f;

	/// <summary>
	/// Where the paw is at full reach, in the animal's space.
	/// </summary>
	public Vector3 reach;
	/// <summary>
	/// The enemies' attack clips loop; the dog's plays once a press.
	/// </summary>
	public bool loop;

	Vector3 m_Rest;
	float m_Started = -1;

	void Start()
	{
		m_Rest = transform.localPosition;
	}

	void Update()
	{
		float t = 0;
		if (System.Array.IndexOf(AttackClips, transform.parent.animation.lastPlayed) < 0)
		{
			m_Started = -1;
		}
		else if (m_Started < 0)
		{
			m_Started = Time.time;
		}
		else if (loop || Time.time - m_Started < Swing)
		{
			t = Time.time - m_Started;
		}
		transform.localPosition = Vector3.Lerp(m_Rest, reach, Mathf.PingPong(t * 2 / Swing, 1));
	}
}
