/*
 * Runs the plane shop. next and back step the index a through the planes. Each step swaps the
 * shown plane with a scale animation and sets the cost tag, the buy button and the silv, gold,
 * noads and dol objects for that entry. price, purchased and purchasedplanes are parallel arrays
 * indexed by a. Ownership and the chosen plane are saved in PlayerPrefs under those keys and under
 * "plane". Entry 1 is unlocked through a link, not money. silpl and ads mark the current entry
 * owned without charge, and starui and endshopui stagger the shop's widgets in and out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using EaseTools;

public class shopduplicate : MonoBehaviour
{
    [SerializeField]
    private float[] price = {100, 100, 100, 250, 450 ,700,2};
    [Header("uistarter")]
    public EaseUI next, back,buy,exit,shopna,Cost,curmoney;
    /// <summary>
    /// Entry 0 starts owned, and valueloader never reads it from PlayerPrefs, so it stays owned.
    /// </summary>
    public int[] purchased = {1,0,0,0,0,0,0}; // user purchased pannes
    public GameObject[] planes;// getting planes
    public EaseUI[] Planes;
    /// <summary>
    /// Each key holds 1 once its entry is owned; index 6 writes the "noads" key that plane_control
    /// reads.
    /// </summary>
    public string[] purchasedplanes ={ "planes1","planes2","planes3","plane4","silpl","golpl","noads"};// planes stred in play prefs
    public int a;//active plane index
    /// <summary>
    /// Working balance: the saved money plus cash, set by valueloader and lowered by purchase.
    /// </summary>
    float money;// set active vvalue for shop cash
    public int selectedplane;

    public TextMeshProUGUI moneyui, cost;  //getting cost text box and user current cash  ui
    public GameObject costtag;  //bot active or not
    public TextMeshProUGUI buyoreuiq;//set the menu as buy or select
    public GameObject buybotton;//butonn active or not
    int previousplane;//set privius scene axtive innex
    public int cash;
    public GameObject silv, gold , noads,dol;
    public AudioSource get;

    private void Awake()
    {
        
    }
    void OnEnable()
    {

        // Reloads the balance and ownership each time the shop is enabled, so money saved
        // elsewhere, such as by score or prizeui, shows up.
        valueloader();
    }
    void Start()
    {
        int i = PlayerPrefs.GetInt("plane");
        // A saved plane of 0, or a missing key, leaves a and selectedplane as set in the
        // inspector.
        if (i > 0)
        {
            a = i;selectedplane = a;
        }
        startplane();
        valueloader();
    }

    public void nextbut()
    {
        Debug.Log("pressedn");
        previousplane = a;
        a = a + 1;//go to next plane
        // With seven planes the last index is 6, so stepping from 5 to 6 clamps there and hides
        // the next arrow. The back arrow is shown only when leaving index 0.
        if (a >= planes.Length - 1)// check end of the array
        {
            a = planes.Length - 1;
            //stop seting actve index
             next.MoveOut();
        }
        else if(previousplane == 0)
        {
            back.MoveIn();

        }
        Debug.Log("a="+a);
        Debug.Log("presi"+previousplane);
           planeselecter();
       


    }
    public void backbut()
    {
        Debug.Log("pressedb");
        previousplane = a;
        Debug.Log("pri"+previousplane);
        a = a - 1;//goe back to last index
        // Mirror of nextbut: at index 0 the back arrow hides, and leaving the last index brings
        // the next arrow back.
        if (a <= 0)
        {
            a = 0;
            //stop seting actve innder
            back.MoveOut();
        }
        else if (previousplane == planes.Length - 1)
        {
            next.MoveIn();

        }
        Debug.Log("a="+a);
        Debug.Log("presi"+previousplane);
        planeselecter();
       
    }


    private void  planeselecter()  // functions for selectng plaes
    {
        // inactive the past plane and active current plane
        Debug.Log(a);
        Debug.Log(selectedplane);
        // Swaps the shown plane with a 0.5 second scale-out first; previousplane must hold the
        // index before the change.
        StartCoroutine(change(Planes[previousplane], Planes[a], planes[previousplane], planes[a]));
        // Ordinary entries (not 4, 5 or 6) that are not owned show their price and a BUY button.
        if (purchased[a] == 0&&a!=4&&a!=5&&a!=6) //check plane axtive or not
        {
            costtag.SetActive(true);//activ buy button
            cost.text = price[a].ToString();//set cost of the plane
            buyoreuiq.text = "BUY";
            buybotton.SetActive(true);
            dol.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);
           
        }
         // Entry 1 also passes the check above, and this block then overwrites it with a free tag
         // and the insta label.
         if(purchased[a]==0&&a == 1)  // speacial plane insta king
        {
            costtag.SetActive(true);
            cost.text = "free";
            buyoreuiq.text = "insta";
            buybotton.SetActive(true);
             dol.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);
        }

        else if (purchased[a] == 1 && selectedplane != a&&a!=4&&a!=5&&a!=6)
        {
            costtag.SetActive(false);
            cost.text = string.Empty;
            buybotton.SetActive(true);
            buyoreuiq.text = "select";
            dol.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);
           
        }
        else if (purchased[a] == 1 && selectedplane == a && a != 4 && a != 5 && a != 6)
        {
            costtag.SetActive(false);
            cost.text = string.Empty;
            buybotton.SetActive(false);
             dol.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);
           
        }


        //these are to set the silve pane and go panes
if(a == 4)
{
// An unowned silver entry shows its panel and price with the buy button hidden; once owned it
// behaves like an ordinary plane, and entry 5 below follows the same pattern.
if (purchased[a] == 0)
	{
               silv.SetActive(true);
               
               gold.SetActive(false);
               noads.SetActive(false);
                buybotton.SetActive(false);
            cost.text = price[a].ToString();
            dol.SetActive(true);
            costtag.SetActive(true);

	}

	else if (selectedplane != a && purchased[a] == 1)
	{

            buybotton.SetActive(true);
            buyoreuiq.text = "select";
            cost.text = string.Empty;
            costtag.SetActive(false);
            dol.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);

       }

	else if (selectedplane == a && purchased[a] == 1)
	{


            buybotton.SetActive(false);
            buyoreuiq.text = "select";
            cost.text = string.Empty;
            costtag.SetActive(false); dol.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);

        }
}

if(a == 5)
{
if (purchased[a] == 0)
	{
         
                cost.text = price[a].ToString();
                dol.SetActive(true);
                silv.SetActive(false);
                 gold.SetActive(true);
                 noads.SetActive(false);
                  buybotton.SetActive(false);
                  costtag.SetActive(true);
                 

	}

	else if (selectedplane != a && purchased[a] == 1)
	{

            buybotton.SetActive(true);
            buyoreuiq.text = "select";
            cost.text = string.Empty;
             dol.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);
            costtag.SetActive(false);

       }

	else if (selectedplane == a && purchased[a] == 1)
	{


            buybotton.SetActive(false);
            buyoreuiq.text = "select";
            cost.text = string.Empty;
             dol.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);
            costtag.SetActive(false);
        }
}  
if(a == 6)
{
// Entry 6 has no select state: once owned it shows "buyed" and keeps the buy button hidden.
if (purchased[a] == 0)
	{
         silv.SetActive(false);
         gold.SetActive(false);
         noads.SetActive(true);
         buybotton.SetActive(false);
        cost.text = price[a].ToString();
        dol.SetActive(true);
        costtag.SetActive(true);

	}

	else 
	{

             silv.SetActive(false);
             gold.SetActive(false);
             noads.SetActive(false);
             buybotton.SetActive(false);
            cost.text = "buyed";
            dol.SetActive(false);

       }
}


    }


    public void purchase()
    {
        // Owned entries skip payment and just become the selected plane.
        if (purchased[a] == 0) // if not bought
        {
            
            // Example: a balance of 300 buying entry 3 at 250 leaves 50, which is saved together
            // with the ownership key and the new selection.
            if (money >= price[a]&&a!=1)//chesk cash
            {
                Debug.Log("buyed" + a);
                money = money - price[a];
                moneyui.text = money.ToString();
                PlayerPrefs.SetFloat("money", money);
                purchased[a] = 1;
                PlayerPrefs.SetInt(purchasedplanes[a], purchased[a]);
                selectedplane = a;
                PlayerPrefs.SetInt("plane", selectedplane);
                planeselecter();
                get.Play();
                
            }
            else if (a == 1)
            {
                
                Application.OpenURL("https://social.example/instagram");
                purchased[a] = 1;
                PlayerPrefs.SetInt(purchasedplanes[a], purchased[a]);
                selectedplane = a;
                PlayerPrefs.SetInt("plane", selectedplane);
                planeselecter();
                 get.Play();
            }
            else
            {
                 Debug.Log("notenoughmoney");
            }
    }
    else
        {
            Debug.Log("alreadypurchased");
            selectedplane = a;
            planeselecter();
             PlayerPrefs.SetInt("plane", selectedplane);
             get.Play();
        }
    }

void  valueloader()
    {
      // cash is added on top of the saved balance at every load, and it only reaches PlayerPrefs
      // when a purchase saves the reduced total.
      money =  PlayerPrefs.GetFloat("money") + cash;

        moneyui.text = money.ToString();
        // The loop starts at 1 so that entry 0 keeps its built-in ownership. A missing key reads
        // as 0, which means not owned.
        for (int i = 1; i <= purchased.Length-1; i++)
        {
            int c = PlayerPrefs.GetInt(purchasedplanes[i]);
            if(c>=0)
            {
                purchased[i]=c;
                Debug.Log("purchasedplanes"+i+purchased[i]);
            }
        }
        
    }
    
  void startplane()
    {
        // star the current axtive  plane
        Debug.Log(a);
        Debug.Log(selectedplane);
        planes[a].SetActive(true);
        costtag.SetActive(true);
        costtag.SetActive(false);
        cost.text =  string.Empty;
         buybotton.SetActive(false);
    }
      // uiup down and scale
    IEnumerator change(EaseUI oldui, EaseUI newui, GameObject oldplane, GameObject newplane)
    {
    // The old plane stays visible during the 0.5 second scale-out before the objects are swapped.
    oldui.ScaleOut();
    yield return new WaitForSeconds(0.5f);
    oldplane.SetActive(false);
    newplane.SetActive(true);
    newui.ScaleIn();
    }

      // starting and ending shopui
    public IEnumerator starui()
    {
        buy.MoveIn();
       exit.MoveIn();
        yield return new WaitForSeconds(0.2f);
       shopna.MoveIn();
        yield return new WaitForSeconds(0.5f);
        // Only the arrows that can move are shown: next at index 0, back at the last index, and
        // both in between.
        if (a == 0)
        {
            next.MoveIn();
        }
        else if (a == planes.Length - 1)
        {
            back.MoveIn();
        }
        else
        {
            next.MoveIn();
            back.MoveIn();
        }
        yield return new WaitForSeconds(0.3f);
        Cost.ScaleIn();
        yield return new WaitForSeconds(0.3f);
        curmoney.ScaleIn();
        yield return new WaitForSeconds(0.3f);
        Planes[a].ScaleIn();

    }
     public IEnumerator endshopui()
    {
        buy.MoveOut();
         yield return new WaitForSeconds(0.2f);
        exit.MoveOut();
         yield return new WaitForSeconds(0.2f);
        shopna.MoveOut();
        yield return new WaitForSeconds(0.5f);
        // Uses the same arrow choice as starui, based on the current a.
        if (a == 0)
        {
            next.MoveOut();
        }
        else if (a == planes.Length - 1)
        {
            back.MoveOut();
        }
        else
        {
            next.MoveOut();
            back.MoveOut();
        }
        yield return new WaitForSeconds(0.5f);
        Cost.ScaleOut();
        yield return new WaitForSeconds(0.2f);
        curmoney.ScaleOut();
        yield return new WaitForSeconds(0.2f);
        Planes[a].ScaleOut();

       
    }

    public void ensho()
    {
        StartCoroutine(endshopui());
    }

    public void ssho()
    {
        StartCoroutine(starui());
    }

    public void silpl()
    {
            // Marks the current entry owned and selected with no money check or charge.
            purchased[a] = 1;
            PlayerPrefs.SetInt(purchasedplanes[a], purchased[a]);
            selectedplane = a;
            PlayerPrefs.SetInt("plane", selectedplane);
            planeselecter();
            get.Play();
    }
    
    public void ads()
    {
        
        // Like silpl, but selectedplane and the saved "plane" stay unchanged.
        purchased[a] = 1;
        PlayerPrefs.SetInt(purchasedplanes[a], purchased[a]);
        planeselecter();
        get.Play();
    }
}
