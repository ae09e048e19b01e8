/*
 * Tracks three worn-item slots, each with an animator whose frame picks the item and a static
 * index that is -1 when the slot is empty. The twelve use handlers map buttons to indices 0 to 3
 * for each slot. Choosing the slot's current index again removes the item; any other index shows
 * it. reset reparents the animators and clears every slot, and reload reapplies the saved indices
 * after a reset.
 */
using UnityEngine;

public class dressUnitScript : MonoBehaviour
{
	/// <summary>
	/// Static, so all instances share the current choices and reload can reapply them.
	/// </summary>
	public static int item1_Current;
	public static int item2_Current;
	public static int item3_Current;
	public tk2dSpriteAnimator item1_anim;
	public tk2dSpriteAnimator item2_anim;
    public tk2dSpriteAnimator item3_anim;
    public GameObject item1_Parent;
    public GameObject item2_Parent;
    public GameObject item3_Parent;

	// Use this for initialization
	void Start()
	{
	}

	public void reset()
	{
		// Parents are optional; when one is set, the item animator is put back under it.
		if (this.item1_Parent != null)
			this.item1_anim.transform.parent = this.item1_Parent.transform;		

		if (this.item2_Parent != null)		
			this.item2_anim.transform.parent = this.item2_Parent.transform;
		
		if (this.item3_Parent != null)
        	this.item3_anim.transform.parent = this.item3_Parent.transform;

        dressUnitScript.item1_Current = -1;
        dressUnitScript.item2_Current = -1;
        dressUnitScript.item3_Current = -1;

        this.item1_anim.gameObject.SetActive(false);
        this.item2_anim.gameObject.SetActive(false);
        this.item3_anim.gameObject.SetActive(false);
	}
	
	public void reload()
	{
		// Copied first, because reset sets all three to -1.
		int a = dressUnitScript.item1_Current;
		int b = dressUnitScript.item2_Current;
		int c = dressUnitScript.item3_Current;
		
		this.reset();
		
		// Since reset left each slot at -1, a saved index is shown again. A saved -1 equals the
		// current -1, so that call hides the slot and it stays empty.
		this.updateitem1(a);
		this.updateitem2(b);
		this.updateitem3(c);
	}
	
    public void useitem1_1()
    {
		this.updateitem1(0);
    }
	
    public void useitem1_2()
    {
		this.updateitem1(1);
    }
	
	public void useitem1_3()
	{
		this.updateitem1(2);
	}	
	
	public void useitem1_4()
	{
		this.updateitem1(3);
	}
	
    public void useitem3_1()
    {
		this.updateitem3(0);
    }
	
    public void useitem3_2()
    {
		this.updateitem3(1);
    }
	
    public void useitem3_3()
    {
		this.updateitem3(2);
    }
	
    public void useitem3_4()
    {
		this.updateitem3(3);
    }
    
    public void useitem2_1()
    {
		this.updateitem2(0);
    }
	
	public void useitem2_2()
	{
		this.updateitem2(1);
	}
	
	public void useitem2_3()
	{
		this.updateitem2(2);
	}
	
	public void useitem2_4()
	{
		this.updateitem2(3);
	}
	
	private void updateitem1(int itemID)
	{
		Debug.Log(itemID + " " + dressUnitScript.item1_Current);
		// Toggle, for example: with current 2, itemID 2 hides the item and clears the slot to -1,
		// while itemID 3 shows frame 3 and stores 3.
		if (itemID == dressUnitScript.item1_Current)
		{
			this.item1_anim.gameObject.SetActive(false);
			dressUnitScript.item1_Current = -1;
		}
		else
		{
			this.item1_anim.gameObject.SetActive(true);
			this.item1_anim.SetFrame(itemID);
			dressUnitScript.item1_Current = itemID;
		}
	}
	
	private void updateitem2(int itemID)
	{
		if (itemID == dressUnitScript.item2_Current)
		{
			this.item2_anim.gameObject.SetActive(false);
			dressUnitScript.item2_Current = -1;
		}
		else
		{
			this.item2_anim.gameObject.SetActive(true);
			this.item2_anim.SetFrame(itemID);
			dressUnitScript.item2_Current = itemID;
		}
	}
	
	private void updateitem3(int itemID)
	{
		if (itemID == dressUnitScript.item3_Current)
		{
			this.item3_anim.gameObject.SetActive(false);
			dressUnitScript.item3_Current = -1;
		}
		else
		{
			this.item3_anim.gameObject.SetActive(true);
			this.item3_anim.SetFrame(itemID);
			dressUnitScript.item3_Current = itemID;
		}
	}

	// Update is called once per frame
	void Update()
	{
	}
}
