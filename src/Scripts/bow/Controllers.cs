/*
 * Drives the player archer: the left joystick moves, the right joystick aims, draws and releases
 * arrows, and a quick tap on it jumps. Damage and cooldown come from stored bow and arrow levels,
 * read in Awake. Each frame Update first checks whether a click hit a world button and, if so,
 * skips that frame's controls. Otherwise, holding the right stick nocks an arrow once the cooldown
 * has passed, and stick distance sets aim, draw depth, power and the ten-step gauge through
 * ArrowSet and ArrowBack. Releasing launches the arrow and restarts the cooldown, and touching an
 * Enemy kills the player unless godMode is set.
 */
using UnityEngine;

[System.Serializable]
public class Controllers : MonoBehaviour
{
	public bool @bot;
	public float @dmg;
	public float @AtkSpeed;
	public GameObject @Indicator;
	public GameObject @character;
	public GameObject @HeroName;
	public GameObject @RayArrow;
	public GameObject @hand;
	public GameObject @hands;
	public GameObject @head;
	private GameObject @cur_ar;
	/// <summary>
	/// Launch impulse computed while aiming, from 0 up to 21 at full draw; negated at release when
	/// facing left.
	/// </summary>
	private float @cur_power;
	public GameObject @w_arrow;
	public GameObject @joyRight;
	public GameObject @joyRight2;
	/// <summary>
	/// Horizontal move input. It decays by 0.9 per frame after the stick is released, and its sign
	/// picks facing and aim direction.
	/// </summary>
	private float @xImp;
	private float @xImp2;
	private float @yImp;
	private float @yImp2;
	/// <summary>
	/// Seconds since the last shot. A new arrow can be nocked only when this exceeds AtkSpeed.
	/// </summary>
	private float @timerAtkSpd;
	private int @ax;
	private int @ax2;
	/// <summary>
	/// jumped is true while airborne. jumpedgo marks a right-stick touch that has stayed within 15
	/// units of its base and so will jump on release.
	/// </summary>
	private bool @jumped;
	private bool @jumpedgo;
	/// <summary>
	/// Set on the frame a click hits a Button, which skips that frame's controls; the else branch
	/// clears it on the next frame.
	/// </summary>
	private bool @buttonPressed;
	/// <summary>
	/// 1 while an arrow is nocked, so each hold of the right stick spawns at most one arrow.
	/// </summary>
	private int @Joy2One;
	/// <summary>
	/// Full-draw stick distance in screen units, set in Start to screen height / 2.7 (1080 px gives
	/// 400).
	/// </summary>
	private float @LerpHeight;
	public float @Speed;
	public bool @stopMove;
	public bool @stopAttack;
	public bool @godMode;
	/// <summary>
	/// Maps stored levels 0 to 10 to stats, e.g. bow 5 gives dmg 46 and arrow 8 gives a 0.6 s
	/// cooldown. Any other stored value leaves the inspector values unchanged.
	/// </summary>
	public virtual void SetItems()
	{
		int @i;
		i = PlayerPrefs.GetInt("bow");
		if (i == 0 || i == 1)
		{
			dmg = 30;
		}
		if (i == 2)
		{
			dmg = 34;
		}
		if (i == 3)
		{
			dmg = 38;
		}
		if (i == 4)
		{
			dmg = 42;
		}
		if (i == 5)
		{
			dmg = 46;
		}
		if (i == 6)
		{
			dmg = 50;
		}
		if (i == 7)
		{
			dmg = 55;
		}
		if (i == 8)
		{
			dmg = 60;
		}
		if (i == 9)
		{
			dmg = 65;
		}
		if (i == 10)
		{
			dmg = 72;
		}
		i = PlayerPrefs.GetInt("arrow");
		if (i == 0 || i == 1)
		{
			AtkSpeed = 1;
		}
		if (i == 2)
		{
			AtkSpeed = 0.95f;
		}
		if (i == 3)
		{
			AtkSpeed = 0.9f;
		}
		if (i == 4)
		{
			AtkSpeed = 0.85f;
		}
		if (i == 5)
		{
			AtkSpeed = 0.8f;
		}
		if (i == 6)
		{
			AtkSpeed = 0.75f;
		}
		if (i == 7)
		{
			AtkSpeed = 0.68f;
		}
		if (i == 8)
		{
			AtkSpeed = 0.6f;
		}
		if (i == 9)
		{
			AtkSpeed = 0.5f;
		}
		if (i == 10)
		{
			AtkSpeed = 0.4f;
		}
	}
	public virtual void Awake()
	{
		// Runs in Awake so dmg and AtkSpeed are set before Update starts using them.
		SetItems();
	}
	public virtual void Start()
	{
		// Detached from the player; Update repositions it each frame at an offset of (-2, 7, 0).
		HeroName.transform.parent = null;
		((RectTransform) GameObject.Find("JoystickLeft").GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(Screen.width * 0.4f, Screen.height);
		((RectTransform) GameObject.Find("JoystickRight").GetComponent(typeof(RectTransform))).sizeDelta = new Vector2(Screen.width * 0.6f, Screen.height);
		float x = -Screen.width * 0.6f;
		Vector2 anchoredPosition = ((RectTransform) GameObject.Find("JoystickRight").GetComponent(typeof(RectTransform))).anchoredPosition;
		anchoredPosition.x = x;
		((RectTransform) GameObject.Find("JoystickRight").GetComponent(typeof(RectTransform))).anchoredPosition = anchoredPosition;
		LerpHeight = Screen.height / 2.7f;
	}
	public virtual void Update()
	{
		HeroName.transform.position = this.transform.position + new Vector3(-2, 7, 0);
		timerAtkSpd += Time.deltaTime;
		if (Input.GetMouseButtonDown(0))
		{
			Ray @ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit @hit = new RaycastHit();
			// Only colliders tagged Button within 100 units count as a button press.
			if (Physics.Raycast(ray, out hit, 100) && hit.collider.tag == "Button")
			{
				GameObject.Find("_GameSystem").BroadcastMessage("ButtonPress", hit.collider.gameObject);
				buttonPressed = true;
			}
		}
		if (!buttonPressed)
		{
			if (CnControls.CnInputManager.GetAxis("Horizontal") != 0)
			{
				xImp = CnControls.CnInputManager.GetAxis("Horizontal");
				Vector3 localScale = head.transform.localScale;
				localScale.x = 1;
				head.transform.localScale = localScale;
				character.GetComponent<Animator>().SetBool("Run", true);
			}
			else
			{
				character.GetComponent<Animator>().SetBool("Run", false);
				// Coasting: ten idle frames leave about 35% of the previous speed.
				xImp *= 0.9f;
			}
			if (joyRight.active && !stopMove)
			{
				jumpedgo = false;
				// The touch qualifies as a tap only while the stick stays within 15 units of its
				// base and the player is on the ground.
				if (!(Vector3.Distance(joyRight.transform.position, joyRight2.transform.position) >= 15) && !jumped)
				{
					jumpedgo = true;
				}
			}
			else if (jumpedgo)
			{
				jumpedgo = false;
				// Starting at y 0.1 keeps the landing check below (y < 0) from cancelling the jump
				// on the same frame. Velocity is zeroed, gravity switched on and an upward impulse
				// of 12 applied.
				Vector3 position = this.transform.position;
				position.y = 0.1f;
				this.transform.position = position;
				((Rigidbody) this.GetComponent(typeof(Rigidbody))).velocity = ((Rigidbody) this.GetComponent(typeof(Rigidbody))).velocity * 0;
				((Rigidbody) this.GetComponent(typeof(Rigidbody))).useGravity = true;
				((Rigidbody) this.GetComponent(typeof(Rigidbody))).AddForce(this.transform.TransformDirection(Vector3.up) * 12, ForceMode.Impulse);
				jumped = true;
			}
			// Dropping below y 0 counts as landing: the player is snapped to 0, gravity turned off
			// and motion stopped.
			if (!(this.transform.position.y >= 0))
			{
				jumped = false;
				Vector3 position = this.transform.position;
				position.y = 0;
				this.transform.position = position;
				((Rigidbody) this.GetComponent(typeof(Rigidbody))).useGravity = false;
				((Rigidbody) this.GetComponent(typeof(Rigidbody))).velocity = ((Rigidbody) this.GetComponent(typeof(Rigidbody))).velocity * 0;
			}
			// Zero input counts as facing right; only negative xImp mirrors the character.
			if (!(xImp < 0))
			{
				Vector3 localScale = character.transform.localScale;
				localScale.x = 1;
				character.transform.localScale = localScale;
			}
			if (!(xImp >= 0))
			{
				Vector3 localScale = character.transform.localScale;
				localScale.x = -1;
				character.transform.localScale = localScale;
			}
			ax2 = 0;
			xImp2 = 0;
			yImp2 = 0;
			if (!stopAttack)
			{
				if (CnControls.CnInputManager.GetAxis("Horizontal2") != 0)
				{
					xImp2 = CnControls.CnInputManager.GetAxis("Horizontal2");
					ax2 = 1;
				}
				if (CnControls.CnInputManager.GetAxis("Vertical2") != 0)
				{
					yImp2 = CnControls.CnInputManager.GetAxis("Vertical2");
					ax2 = 1;
				}
			}
			if (ax2 == 1)
			{
				// If the cooldown has not passed, aiming still animates but no arrow is nocked, so
				// release fires nothing.
				if (Joy2One == 0 && !(timerAtkSpd <= AtkSpeed))
				{
					GameObject newArrow = GameObject.Instantiate(w_arrow, hands.transform.position, hands.transform.rotation);
					newArrow.transform.parent = hands.transform;
					cur_ar = newArrow;
					Vector3 arrowScale = cur_ar.transform.localScale;
					arrowScale.x = 1;
					cur_ar.transform.localScale = arrowScale;
					Joy2One = 1;
				}
				Vector3 localScale = head.transform.localScale;
				localScale.x = 1;
				head.transform.localScale = localScale;
				Vector3 localPosition = RayArrow.transform.localPosition;
				localPosition.y = 0;
				RayArrow.transform.localPosition = localPosition;
				int dir = 1;
				GameObject joyBase = GameObject.Find("JoystickBase2");
				GameObject joyStick = GameObject.Find("Stick2");
				float dist = Vector3.Distance(joyBase.transform.position, joyStick.transform.position);
				ArrowSet(dist);
				// The aim points from stick to base, opposite the pull, and is reversed when
				// facing left. Vector3.Angle is unsigned (0 to 180), so dir restores the sign from
				// dir2.y.
				Vector3 dir2 = joyBase.transform.position - joyStick.transform.position;
				if (!(xImp >= 0))
				{
					dir2 = joyStick.transform.position - joyBase.transform.position;
				}
				float angle = Vector3.Angle(dir2, joyBase.transform.right);
				if (!(dir2.y >= 0))
				{
					dir = -1;
				}
				// Past 90 degrees the head is mirrored vertically to match the rotated aim.
				if (!(angle <= 90))
				{
					localScale = head.transform.localScale;
					localScale.x = 1;
					head.transform.localScale = localScale;
					localScale = head.transform.localScale;
					localScale.y = -1;
					head.transform.localScale = localScale;
				}
				else
				{
					localScale = head.transform.localScale;
					localScale.x = 1;
					head.transform.localScale = localScale;
					localScale = head.transform.localScale;
					localScale.y = 1;
					head.transform.localScale = localScale;
				}
				angle *= dir;
				Vector3 eulerAngles = hand.transform.eulerAngles;
				eulerAngles.z = angle;
				hand.transform.eulerAngles = eulerAngles;
				float z = hand.transform.eulerAngles.z;
				eulerAngles = head.transform.eulerAngles;
				eulerAngles.z = z;
				head.transform.eulerAngles = eulerAngles;
				// Draw distance is capped at LerpHeight, so pulling farther adds no draw or power.
				if (!(dist <= LerpHeight))
				{
					dist = LerpHeight;
				}
				// Hands pull back up to 0.3 units; with LerpHeight 400 and dist 200 that is 0.15.
				float drawBack = 0.3f / LerpHeight * dist;
				Vector3 localPosition1 = hands.transform.localPosition;
				localPosition1.x = -drawBack;
				hands.transform.localPosition = localPosition1;
				float maxPower = LerpHeight / 100;
				// This reduces to 21 × dist / LerpHeight, e.g. dist 200 of 400 gives power 10.5.
				cur_power = dist * (0.21f / maxPower);
			}
			else
			{
				if (cur_ar)
				{
					GameObject.Find("arrow_fly").GetComponent<AudioSource>().Play();
					cur_ar.transform.parent = null;
					if (!(xImp >= 0))
					{
						cur_power *= -1;
					}
					// Damage scales with draw: a full draw (power 21) deals the full dmg, and half
					// draw with dmg 46 deals 23. The absolute value undoes the sign flip for
					// left-facing shots.
					float arrowDmg = dmg / 21 * cur_power;
					if (!(arrowDmg >= 0))
					{
						arrowDmg *= -1;
					}
					((Rigidbody) cur_ar.GetComponent(typeof(Rigidbody))).useGravity = true;
					cur_ar.AddComponent(typeof(Arrow));
					cur_ar.BroadcastMessage("SetDmg", arrowDmg);
					((Rigidbody) cur_ar.GetComponent(typeof(Rigidbody))).AddForce(cur_ar.transform.TransformDirection(Vector3.right) * cur_power, ForceMode.Impulse);
					// Clearing cur_ar makes release happen once, and resetting the timer starts
					// the cooldown.
					cur_ar = null;
					timerAtkSpd = 0;
				}
				Vector3 localPosition = RayArrow.transform.localPosition;
				// Local y 900 parks an element out of place and y 0 brings it back; the gauge
				// arrows and the Indicator use the same scheme.
				localPosition.y = 900;
				RayArrow.transform.localPosition = localPosition;
				Vector3 eulerAngles = head.transform.eulerAngles;
				eulerAngles.z = 0;
				head.transform.eulerAngles = eulerAngles;
				eulerAngles = hand.transform.eulerAngles;
				eulerAngles.z = 0;
				hand.transform.eulerAngles = eulerAngles;
				Vector3 localScale = head.transform.localScale;
				localScale.y = 1;
				head.transform.localScale = localScale;
				Vector3 localPosition1 = hands.transform.localPosition;
				localPosition1.x = 0;
				hands.transform.localPosition = localPosition1;
				ArrowBack();
				Joy2One = 0;
			}
			// The cooldown bar is hidden when ready. Otherwise its x scale is elapsed / AtkSpeed,
			// e.g. 0.3 s of 0.6 gives 0.5.
			if (!(timerAtkSpd <= AtkSpeed))
			{
				Vector3 localPosition = Indicator.transform.parent.transform.localPosition;
				localPosition.y = 900;
				Indicator.transform.parent.transform.localPosition = localPosition;
			}
			else
			{
				Vector3 localPosition = Indicator.transform.parent.transform.localPosition;
				localPosition.y = 0;
				Indicator.transform.parent.transform.localPosition = localPosition;
				float f = 1 / AtkSpeed;
				float timerF = f * timerAtkSpd;
				Vector3 localScale = Indicator.transform.localScale;
				localScale.x = timerF;
				Indicator.transform.localScale = localScale;
			}
		}
		else
			buttonPressed = false;
		// Movement applies even on button-press frames, using whatever xImp remains.
		if (!stopMove)
			this.transform.Translate(new Vector3(xImp, yImp, 0) * Speed * Time.deltaTime);
		// Horizontal position is clamped to the range -140 to 38.
		if (!(this.transform.position.x <= 38))
		{
			Vector3 position = this.transform.position;
			position.x = 38;
			this.transform.position = position;
		}
		if (!(this.transform.position.x >= -140))
		{
			Vector3 position = this.transform.position;
			position.x = -140;
			this.transform.position = position;
		}
	}
	/// <summary>
	/// Hides all ten gauge arrows, then shows Arrow k when rng exceeds k × LerpHeight / 10. With
	/// LerpHeight 400 and rng 130, Arrow1 to Arrow3 show. rng arrives uncapped, so every arrow
	/// shows past 400.
	/// </summary>
	public virtual void ArrowSet(float rng)
	{
		ArrowBack();
		float maxRng = LerpHeight / 10;
		if (!(rng <= maxRng))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow1").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow1").transform.localPosition = localPosition;
		}
		if (!(rng <= maxRng * 2))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow2").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow2").transform.localPosition = localPosition;
		}
		if (!(rng <= maxRng * 3))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow3").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow3").transform.localPosition = localPosition;
		}
		if (!(rng <= maxRng * 4))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow4").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow4").transform.localPosition = localPosition;
		}
		if (!(rng <= maxRng * 5))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow5").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow5").transform.localPosition = localPosition;
		}
		if (!(rng <= maxRng * 6))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow6").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow6").transform.localPosition = localPosition;
		}
		if (!(rng <= maxRng * 7))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow7").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow7").transform.localPosition = localPosition;
		}
		if (!(rng <= maxRng * 8))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow8").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow8").transform.localPosition = localPosition;
		}
		if (!(rng <= maxRng * 9))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow9").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow9").transform.localPosition = localPosition;
		}
		if (!(rng <= maxRng * 10))
		{
			int y = 0;
			Vector3 localPosition = GameObject.Find("Arrow10").transform.localPosition;
			localPosition.y = y;
			GameObject.Find("Arrow10").transform.localPosition = localPosition;
		}
	}
	/// <summary>
	/// Parks all ten gauge arrows at local y 900. Each Arrow1 to Arrow10 object must exist in the
	/// scene for Find to return it.
	/// </summary>
	public virtual void ArrowBack()
	{
		int y = 900;
		Vector3 localPosition = GameObject.Find("Arrow1").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow1").transform.localPosition = localPosition;
		y = 900;
		localPosition = GameObject.Find("Arrow2").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow2").transform.localPosition = localPosition;
		y = 900;
		localPosition = GameObject.Find("Arrow3").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow3").transform.localPosition = localPosition;
		y = 900;
		localPosition = GameObject.Find("Arrow4").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow4").transform.localPosition = localPosition;
		y = 900;
		localPosition = GameObject.Find("Arrow5").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow5").transform.localPosition = localPosition;
		y = 900;
		localPosition = GameObject.Find("Arrow6").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow6").transform.localPosition = localPosition;
		y = 900;
		localPosition = GameObject.Find("Arrow7").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow7").transform.localPosition = localPosition;
		y = 900;
		localPosition = GameObject.Find("Arrow8").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow8").transform.localPosition = localPosition;
		y = 900;
		localPosition = GameObject.Find("Arrow9").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow9").transform.localPosition = localPosition;
		y = 900;
		localPosition = GameObject.Find("Arrow10").transform.localPosition;
		localPosition.y = y;
		GameObject.Find("Arrow10").transform.localPosition = localPosition;
	}
	public virtual void OnTriggerEnter(Collider other)
	{
		// Destroying this component stops all controls at once. HeroName is destroyed separately
		// because Start detached it, and the body is removed after 1 second while ScaleDown runs.
		if (other.tag == "Enemy" && !godMode)
		{
			Debug.Log("����============");
			character.GetComponent<Animator>().SetTrigger("death");
			this.gameObject.AddComponent(typeof(ScaleDown));
			Destroy(this);
			Destroy(HeroName);
			Destroy(this.gameObject, 1);
		}
	}
	public virtual void Main()
	{
	}
}
