/*
 * Drives an Animator from three state flags. Each Update turns walk, idle and run into the
 * IdleWalkRun integer and, while idle, picks IdleNumber from the mood flags. The public methods
 * only set the flags and IdleNumber, and Update carries them into the Animator. While walking, it
 * calls back into the HumanBeingAI component every frame. Start caches both components.
 */
using UnityEngine;

public class CharacterAnimator : MonoBehaviour {

    private Animator _self;

	
    [HideInInspector]
    public HumanBeingAI ms_humanScript;

    public bool walk;
    public bool idle;
    public bool run;

    public bool weightShiftAnim; //special idling humans
    public bool lookAwayAnim;
    public bool angryAnim;
    public bool dismissingAnim;

    public int i_idleWalkRun = 0; //0 = idle, 1 = run. 2 = walk
	
	void Start () {
        _self = this.gameObject.GetComponent<Animator>();
        ms_humanScript = this.gameObject.GetComponent<HumanBeingAI>();
	}
	
	void Update () {

        //check what state we want to be in:
        if (walk)
        { i_idleWalkRun = 2; WalkTo(); }

        // The flags are tested in the order walk, idle, run, so the last true one wins: walk and
        // run both true gives 1, though WalkTo still runs.
        if (idle)
        {
            i_idleWalkRun = 0;

			// lookAwayAnim outranks angryAnim, which outranks dismissingAnim; with none set,
			// IdleNumber becomes 0.
			if(lookAwayAnim){
				gameObject.GetComponent<Animator>().SetInteger("IdleNumber",8);
			}else if (angryAnim){
				gameObject.GetComponent<Animator>().SetInteger("IdleNumber",7);
			}else if(dismissingAnim){
				gameObject.GetComponent<Animator>().SetInteger("IdleNumber",10);
			} else{
				gameObject.GetComponent<Animator>().SetInteger("IdleNumber",0);
			}


		}

        if (run)
        { i_idleWalkRun = 1; }

        //set parameter in Animator
        if (_self.GetInteger("IdleWalkRun") != i_idleWalkRun)
        {
            _self.SetInteger("IdleWalkRun", i_idleWalkRun);
        }
		
		
	}

 


    //set animator variables
    public void HumanBeingAICall()
    {
         run = true;
         walk = false;
         idle = false;

         // 100 lies outside the idle range of 0 to 10 that the other methods use.
         gameObject.GetComponent<Animator>().SetInteger("IdleNumber",100);

    }
    public void ResetAnimatorIdle() {
        run = false; idle = true; walk = false;
        gameObject.GetComponent<Animator>().SetInteger("IdleNumber",0);
    }
    public void ResetAnimatorWalk() {
        run = false; idle = false; walk = true;
        gameObject.GetComponent<Animator>().SetInteger("IdleNumber",100); }
	public void WalkTo() { 
		
		// This runs once per frame for as long as walk stays true.
		ms_humanScript.WalkingHuman();
	
		
	}
	
	
    //set random parameters in Animator
    private void SetRandomIdleNumber()
    {

        // The integer overload excludes its upper bound, so the result is 0 to 10.
        int i_rnd_anim = Random.Range(0, 11);
		gameObject.GetComponent<Animator>().SetInteger("IdleNumber",i_rnd_anim);
    }
}
