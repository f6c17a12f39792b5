/*
 * Grows, holds and then shrinks a flower over whole ticks of about one second, keeping its tree's
 * first loot ingredient count and its health value in step with its size; once the tree is gone,
 * it passes that health to the player and removes itself.
 */
using UnityEngine;

public class Flower : MonoBehaviour {

	public TreeController treec;

	public float tlife;
	public float gethealthmax;
	public float gethealthcur;
	// Use this for initialization
	public int ilife;
	void Awake () {
		this.tlife = 0;
		this.ilife = 0;
		this.transform.localScale = new Vector3(0,1,1);
	}
	
	// Update is called once per frame
	void Update () {
		this.tlife += Time.deltaTime;
		// Resetting to zero drops any time past one second.
		if(tlife>1){
			this.tlife = 0;
			this.ilife ++;
			
			if(treec==null){
				GameController.Instance.playerData.ChangeStats(gethealthcur, gethealthcur, gethealthcur, gethealthcur, gethealthcur, gethealthcur);
				Destroy(this.gameObject);
				return;
			}
			if(this.ilife<50){
				this.treec.loot.ingredients[0].count = 1;
				this.transform.localScale = new Vector3(this.ilife/50f,1,1);
			}
			else if(this.ilife>150){
				this.treec.loot.ingredients[0].count = 1;
				this.transform.localScale = new Vector3(1-(this.ilife-150)/50f,1,1);
			}
			else{
				this.treec.loot.ingredients[0].count = 2;
				this.transform.localScale = Vector3.one;
			}
			// Y and Z follow X at half rate, so x 0.5 gives 0.75.
			this.transform.localScale = new Vector3(this.transform.localScale.x,
			                                        this.transform.localScale.x*0.5f+0.5f,
			                                        this.transform.localScale.x*0.5f+0.5f);

			this.gethealthcur = (int)(this.transform.localScale.x*this.gethealthmax);
			// At 200 the shrink has reached zero width; the object is destroyed from tick 201.
			if(ilife>200){
				Destroy(this.gameObject);
			}

		}
	}
}
