/*
 * Runs the plane shop. Three parallel arrays, indexed by item, hold each item's price, owned flag
 * and PlayerPrefs key. CurrentPlane is the item on screen and selectedplane is the one in use.
 * Next and back move CurrentPlane, swap the displayed model through a timed coroutine and call
 * planeselecter, which sets the price tag, buy label and currency icons for that item. purchase
 * spends in-game money or grants the item, saves ownership, money and selection to PlayerPrefs,
 * and refreshes the display; saved values are reloaded on enable and on start.
 */
using EaseTools;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class store : MonoBehaviour
{ 
    /// <summary>
    /// Indexed like purchased and purchasedplanes; items 5 and 6 are shown with DollarTag and get
    /// no buy button while unowned.
    /// </summary>
    [SerializeField] 
private float[] price={100,100,200,500,1,2,2};
    /// <summary>
    /// Ownership flags, 1 meaning owned; index 0 starts owned and valueloader never overwrites it
    /// because its loop starts at 1.
    /// </summary>
    public int[] purchased={1,0,0,0,0,0,0};
    /// <summary>
    /// PlayerPrefs keys holding each item's ownership flag, in the same order as price.
    /// </summary>
    public string[] purchasedplanes={"planes1","planes2","planes3","plane4","silpl","golpl","noads"};
    [Header("uistarter")]
    public EaseUI next;
    public EaseUI back;
    public EaseUI buy;
    public EaseUI exit;
    public EaseUI shopna;
    public EaseUI Cost;
    public EaseUI curmoney;
    public GameObject[]planes ; 
    public EaseUI[] Planes ;
    /// <summary>
    /// Index of the item being shown; selectedplane is the one chosen for play and is stored under
    /// the "plane" key.
    /// </summary>
    public int CurrentPlane ;
    /// <summary>
    /// In-game balance, built from the "money" preference plus cash.
    /// </summary>
    private float money;
    
    public int selectedplane;
    public TextMeshProUGUI moneyui;
    public TextMeshProUGUI cost;
    public GameObject costtag;
    public TextMeshProUGUI BuyButtonLabel;
    
    public GameObject buybotton;
    private int previousplane;
    public int cash;
    public GameObject silv;
    public GameObject gold;
    public GameObject noads;
    public GameObject DollarTag;
    [SerializeField]public AudioSource get;
    
    
    private void Awake()
    {
       
        
    }
    /// <summary>
    /// Reloads money and ownership each time the shop is enabled, so values saved elsewhere show up
    /// when it reopens.
    /// </summary>
    private void OnEnable()
    {
        valueloader();
    }
    void Start()
    {
        // GetInt returns 0 when the key is missing, so only a stored index above 0 replaces the
        // inspector value of CurrentPlane.
        int c=PlayerPrefs.GetInt("plane");
        if (c>0)
        {
            CurrentPlane = c;
            selectedplane = CurrentPlane;
        }
        startplane();
        valueloader();

    }

    public void nextbut()
    {
       Debug.Log("pressedn");
        previousplane = CurrentPlane;
        CurrentPlane++;
        // Clamps at the last index and hides next. With 7 planes, moving from 5 to 6 hides next;
        // pressing again at 6 computes 7 and clamps back to 6.
        if (CurrentPlane >= planes.Length-1)
        {
            CurrentPlane = planes.Length-1;
            next.MoveOut();
        }else if (previousplane==0)
        {
            back.MoveIn();
        }
        
        Debug.Log("a="+CurrentPlane);
        Debug.Log("presi"+previousplane);

        planeselecter();
        
    }

    public void backbut()
    {
        Debug.Log("pressedb");
        previousplane=CurrentPlane;
        Debug.Log("pri"+previousplane);
        CurrentPlane--;
        // Mirror of nextbut: reaching 0 hides back, and leaving the last index restores next.
        if (CurrentPlane<=0)
        {
            CurrentPlane=0;
            back.MoveOut();
        }else if (previousplane == planes.Length-1)
        {
            next.MoveIn();
        }
        Debug.Log("a="+CurrentPlane);
        Debug.Log("presi"+previousplane);
        planeselecter();
    }

    void planeselecter() 
    {
        Debug.Log(CurrentPlane);
        Debug.Log(selectedplane);
        
            // previousplane and CurrentPlane are passed by value at this call, so the swap
            // animates that pair; when both are equal, the same model is scaled out and back in.
            StartCoroutine(change(Planes[previousplane],Planes[CurrentPlane],planes[previousplane],planes[CurrentPlane]));
       
        
        // An unowned regular item shows its coin price and a BUY button; index 6 is excluded
        // because its own block below handles it.
        if (purchased[CurrentPlane]==0&& CurrentPlane!=6)
        {
            costtag.SetActive(true);
            cost.text = price[CurrentPlane].ToString();
            BuyButtonLabel.text = "BUY";
            buybotton.SetActive(true);
            DollarTag.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);


        }

        // Runs after the block above, so for an unowned index 1 it overwrites the price with
        // "free" and the label with "insta".
        if (purchased[CurrentPlane]==0&&CurrentPlane==1)
        {
            
            
            costtag.SetActive(true);
            cost.text = "free";
            BuyButtonLabel.text = "insta";
            buybotton.SetActive(true);
            DollarTag.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);


        }
        else if (purchased[CurrentPlane]==1 && selectedplane != CurrentPlane&&CurrentPlane!=5&&CurrentPlane!=6)
        {
            costtag.SetActive(false);
            cost.text = string.Empty;
            buybotton.SetActive(true);
            BuyButtonLabel.text = "select";
            DollarTag.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);
        } else if (purchased[CurrentPlane]==1 && selectedplane == CurrentPlane&&CurrentPlane!=5&&CurrentPlane!=6 )
        {
            costtag.SetActive(false);
            cost.text = string.Empty;
            buybotton.SetActive(false);
            DollarTag.SetActive(false);
            silv.SetActive(false);
            gold.SetActive(false);
            noads.SetActive(false);
        }

        // While unowned, index 5 shows the gold icon and DollarTag with its price and no buy
        // button.
        if (CurrentPlane==5)
        {
            if (purchased[CurrentPlane]==0)
            {
                cost.text = price[CurrentPlane].ToString();
               
                
                    DollarTag.SetActive(true);    
              
                silv.SetActive(false);
                gold.SetActive(true);
                noads.SetActive(false);
                buybotton.SetActive(false);
                costtag.SetActive(true);
            }else if (selectedplane != CurrentPlane&&purchased[CurrentPlane]==1)
            {
                buybotton.SetActive(true);
                BuyButtonLabel.text = "select";
                cost.text = string.Empty;
                DollarTag.SetActive(false);
                silv.SetActive(false);
                gold.SetActive(false);
                noads.SetActive(false);
                costtag.SetActive(false);
            }else if (selectedplane == CurrentPlane&&purchased[CurrentPlane]==1)
            {
                buybotton.SetActive(false);
                BuyButtonLabel.text = "select";
                cost.text = string.Empty;
                DollarTag.SetActive(false);
                silv.SetActive(false);
                gold.SetActive(false);
                noads.SetActive(false);
                costtag.SetActive(false);
            }
        }
        
        // Index 6 shows the no-ads icon with its DollarTag price until owned, then the text
        // "buyed" and no button, so it is never offered for selection.
        if (CurrentPlane==6)
        {
            if (purchased[CurrentPlane]==0)
            {
                silv.SetActive(false);
                gold.SetActive(false);
                noads.SetActive(true);
                buybotton.SetActive(false);
                cost.text = price[CurrentPlane].ToString();
                
                    DollarTag.SetActive(true);
                    costtag.SetActive(true);
            }
            else
            {
                silv.SetActive(false);
                gold.SetActive(false);
                noads.SetActive(false);
                buybotton.SetActive(false);
                cost.text = "buyed";
                DollarTag.SetActive(false);
            }

           
            
        }
    }
    public void purchase()
    {
        // Example: with money 250, buying item 2 at price 200 leaves 50, which is saved under
        // "money"; item 2 is then stored as owned and selected.
        if (purchased[CurrentPlane]==0)
        {
           // Index 1 is kept out of spending, so it always goes to the free branch whatever the
           // balance.
           if (money>=price[CurrentPlane]&&CurrentPlane!=1)
           {
               Debug.Log("buyed"+CurrentPlane);
               money-=price[CurrentPlane];
               moneyui.text = money.ToString();
               PlayerPrefs.SetFloat("money",money);
               purchased[CurrentPlane] = 1;
               PlayerPrefs.SetInt(purchasedplanes[CurrentPlane],purchased[CurrentPlane]);
               selectedplane = CurrentPlane;
               PlayerPrefs.SetInt("plane",selectedplane);
               planeselecter();
               get.Play();
           }
           else if (CurrentPlane==1)
           {
               Application.OpenURL("https://social.example/follow");
               purchased[CurrentPlane] = 1;
               PlayerPrefs.SetInt(purchasedplanes[CurrentPlane],purchased[CurrentPlane]);
               selectedplane = CurrentPlane;
               PlayerPrefs.SetInt("plane",selectedplane);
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
            selectedplane=CurrentPlane;
            planeselecter();
            PlayerPrefs.SetInt("plane",selectedplane);
            get.Play();

        }
    }

   /// <summary>
   /// cash is added to the stored balance here, and the sum is written back to "money" only when a
   /// purchase succeeds.
   /// </summary>
   private void valueloader()
    {
       money=PlayerPrefs.GetFloat("money")+cash;
       moneyui.text = money.ToString();
       for (int i = 1; i <=purchased.Length-1; i++)
       {
           int d=PlayerPrefs.GetInt(purchasedplanes[i]);
           // GetInt yields 0 for a missing key, which passes this check, so an item with no saved
           // flag reads as not owned.
           if (d>=0)
           {
               purchased[i]=d;
               Debug.Log("purchasedplanes"+i+purchased[i]);
               
           }
       }
    
        
    }

    /// <summary>
    /// Shows the starting model and clears the price tag and buy button; planeselecter is not
    /// called here, so the labels stay empty until the first next or back press.
    /// </summary>
    void startplane()
    {
        Debug.Log(CurrentPlane);
        Debug.Log(selectedplane);
        planes[CurrentPlane].SetActive(true);
        costtag.SetActive(true);
        costtag.SetActive(false);
            cost.text = string.Empty;
        buybotton.SetActive(false);

    }

    /// <summary>
    /// The 0.5 s wait lets the old panel's scale-out play before its model is hidden and the new
    /// one appears.
    /// </summary>
    IEnumerator change(EaseUI oldui, EaseUI newui, GameObject oldplane, GameObject newplane)
    {
        oldui.ScaleOut();
        yield return new WaitForSeconds(.5f);
        oldplane.SetActive(false);
        newplane.SetActive(true);
        newui.ScaleIn();
    }

    /// <summary>
    /// Arrows appear only where moving is possible: at index 0 only next, at the last index only
    /// back, and both in between.
    /// </summary>
    public IEnumerator starui()
    {
        buy.MoveIn();
        exit.MoveIn();
        yield return new WaitForSeconds(.2f);
        shopna.MoveIn();
        yield return new WaitForSeconds(.5f);
        if (CurrentPlane==0)
        {
            next.MoveIn();
        }else if (CurrentPlane==planes.Length-1)
        {
            back.MoveIn();
        }
        else
        {
            next.MoveIn();
            back.MoveIn();
        }
        
        yield return new WaitForSeconds(.3f);
        Cost.ScaleIn();
        yield return new WaitForSeconds(.3f);
        curmoney.ScaleIn();
        yield return new WaitForSeconds(.3f);
        Planes[CurrentPlane].ScaleIn();
    }

    /// <summary>
    /// Removes the controls in roughly the order starui added them, hiding whichever arrows starui
    /// would show for the same index; the waits add up to about 1.8 s.
    /// </summary>
    public IEnumerator endshopui()
    {
        
        buy.MoveOut();
        yield return new WaitForSeconds(.2f);
        exit.MoveOut();
        yield return new WaitForSeconds(.2f);
        shopna.MoveOut();
        yield return new WaitForSeconds(.5f);
        if (CurrentPlane==0)
        {
            next.MoveOut();
        }else if (CurrentPlane==planes.Length-1)
        {
            back.MoveOut();
        }
        else
        {
            next.MoveOut();
            back.MoveOut();
        }
        
        yield return new WaitForSeconds(.5f);
        Cost.ScaleOut();
        yield return new WaitForSeconds(.2f);
        curmoney.ScaleOut();
        yield return new WaitForSeconds(.2f);
        
        Planes[CurrentPlane].ScaleOut();
        
       
    }
    public void ensho()
    {
        StartCoroutine(endshopui());
    }

    public void StartShop()
    {
        StartCoroutine(starui());
        
    }

    /// <summary>
    /// Marks the shown item as owned and selected without spending in-game money, saves both, and
    /// refreshes the display.
    /// </summary>
    public void silpl()
    {
        purchased[CurrentPlane] = 1;
        PlayerPrefs.SetInt(purchasedplanes[CurrentPlane],purchased[CurrentPlane]);
        selectedplane = CurrentPlane;
        PlayerPrefs.SetInt("plane",selectedplane);
        planeselecter();
        get.Play();
    }
    /// <summary>
    /// Like silpl, but leaves selectedplane and the "plane" key unchanged.
    /// </summary>
    public void BuyNoAds()
    {
        purchased[CurrentPlane]=1;
        PlayerPrefs.SetInt(purchasedplanes[CurrentPlane],purchased[CurrentPlane]);
        planeselecter();
        get.Play();
    }
}
