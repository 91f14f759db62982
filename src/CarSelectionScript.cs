/*
 * Runs a car-selection screen that shows one car model and its spec panel at a time, indexed by
 * selectedIndex, along with a price text, a lock sprite and a buy button. PlayerPrefs keeps
 * ownership as "car"+index = 1 and cash as "totalcash". Buying takes the price off the cash and
 * sets the car's flag. Selecting an owned car stores the choice and asks sceneManager to load
 * level selection. Start finds the UI by object name and wires up the DialogButton events.
 * OnEnable resets the view to the first car and skips any reference that Start has not filled yet.
 */
using UnityEngine;

public class CarSelectionScript : MonoBehaviour
{

    /// <summary>
    /// Cars, CarSpecs and PriceArray are parallel arrays read with the same index, so CarSpecs and
    /// PriceArray must be at least as long as Cars.
    /// </summary>
    public Transform[] Cars;
    public Transform[] CarSpecs;

    /// <summary>
    /// ResetPrices overwrites entries for owned cars with 0 at runtime.
    /// </summary>
    public int[] PriceArray;
    /// <summary>
    /// Static, so the chosen 0-based index is still readable after this screen's object is
    /// destroyed.
    /// </summary>
    public static int selectedBus;
    public SceneManager sceneManager;



    private DialogButton NextCarButton;
    private DialogButton PreviousCarButton;
    private DialogButton SelectButton;
    private DialogButton BackButton;
    private DialogButton CarBuyButton;
    /// <summary>
    /// Held between 0 and Cars.Length - 1 because the Next and Previous buttons hide at the ends.
    /// </summary>
    private int selectedIndex;
    private DialogButton unlockAllButton;

    private TextMesh text_price;
    private TextMesh text_totalCash;
    private GameObject LockedDialog;
    private GameObject LockedDialogOkButton;
    private Transform LockSprite;
    private GameObject ButtonSoundObject;
    // Use this for initialization
    void OnEnable()
    {

        // On first activation OnEnable runs before Start, so the UI fields are still null; the
        // guards below skip them until later enables.
        selectedIndex = 0;
        if (Cars != null)
        {
            for (int i = 0; i < Cars.Length; i++)
            {
                Cars[i].gameObject.SetActive(false);
                CarSpecs[i].gameObject.SetActive(false);
            }
            // Needs at least one car; an empty Cars array fails here.
            Cars[selectedIndex].gameObject.SetActive(true);
            CarSpecs[selectedIndex].gameObject.SetActive(true);
            if (text_price)
                text_price.text = PriceArray[selectedIndex] + "";
            if (NextCarButton)
            {
                NextCarButton.gameObject.SetActive(true);
                PreviousCarButton.gameObject.SetActive(false);
            }

            if(LockSprite!=null)
             LockSprite.gameObject.SetActive(false);

            if (unlockAllButton)
            {
                // The unlock-all button shows only while the last car is not owned.
                unlockAllButton.gameObject.SetActive(PlayerPrefs.GetInt("car" + (Cars.Length - 1), 0) == 0);
            }

            if (CarBuyButton)
            {
                CarBuyButton.gameObject.SetActive(false);
            }

        }

    }

    void Start()
    {

       // Logs each car's lock state only; a stored value other than 0 or 1 logs nothing.
       for(int i=0;i<PriceArray.Length;i++)
       {
           if(PlayerPrefs.GetInt("car"+i)==1)
           {
             Debug.Log("Car "+i +" is Unlocked ");
           }
           else if(PlayerPrefs.GetInt("car"+i)==0)
           {
               Debug.Log("Car "+i +" is Locked ");
           }
       }

        {
            // Car 0 is marked owned on every Start, so the first car is always free.
            PlayerPrefs.SetInt("car"+0, 1);
        }


        // GameObject.Find returns only active objects, so every named UI object must be active
        // when Start runs; the dialog, lock sprite and buy button are hidden afterwards.
        text_price = GameObject.Find("text_price").GetComponent<TextMesh>();
        text_totalCash = GameObject.Find("text_totalcash").GetComponent<TextMesh>();
        text_totalCash.text = PlayerPrefs.GetInt("totalcash", 0) + "";
        selectedIndex = 0;
        NextCarButton = GameObject.Find("NextButton").GetComponent<DialogButton>();
        NextCarButton.TouchDown_Click_Event += NextCarButton_ClickListener;
        PreviousCarButton = GameObject.Find("PrevButton").GetComponent<DialogButton>();
        PreviousCarButton.TouchDown_Click_Event += PreviousCarButton_ClickListener;
        SelectButton = GameObject.Find("SelectButton").GetComponent<DialogButton>();
        SelectButton.TouchDown_Click_Event += SelectCarButton_ClickListener;
        BackButton = GameObject.Find("BackButton").GetComponent<DialogButton>();
        BackButton.TouchDown_Click_Event += BackCarButton_ClickListener;
        CarBuyButton = GameObject.Find("CarBuyButton").GetComponent<DialogButton>();
        CarBuyButton.TouchDown_Click_Event += CarBuyButtonClick;
        CarBuyButton.gameObject.SetActive(false);
       
        LockedDialog = GameObject.Find("LockedDialog").gameObject;
        LockedDialogOkButton = GameObject.Find("LockedDialogOkButton").gameObject;
        LockedDialogOkButton.GetComponent<DialogButton>().TouchDown_Click_Event += LockedDialogOkButton_OnClick;
        LockedDialog.SetActive(false);
        ButtonSoundObject = GameObject.Find("ButtonSoundObject");

        // selectedIndex was just set to 0, so Previous starts hidden.
        PreviousCarButton.gameObject.SetActive(selectedIndex > 0);
        for (int i = 0; i < Cars.Length; i++)
        {
            Cars[i].gameObject.SetActive(false);
        }
        Cars[selectedIndex].gameObject.SetActive(true);
        CarSpecs[selectedIndex].gameObject.SetActive(true);
        text_price.text = PriceArray[selectedIndex] + "";

        LockSprite = GameObject.Find("LockSprite").transform;
        LockSprite.gameObject.SetActive(false);
        unlockAllButton = GameObject.Find("UnlockAllButton").GetComponent<DialogButton>();
        unlockAllButton.TouchDown_Click_Event += UnlockButtons_onClick;
        unlockAllButton.gameObject.SetActive(PlayerPrefs.GetInt("car" + (Cars.Length - 1), 0) == 0);
        // Zeroes prices of owned cars so the first car shows 0 right away.
        ResetPrices();
        
    }

    public void CarBuyButtonClick(GameObject sender)
    {
        Debug.Log("CarBuy Button Clicked ");
        ButtonSoundObject.audio.Play();
        // Example: with 500 cash and a price of 300, 200 is saved and the car is flagged as owned;
        // with 200 cash, the locked dialog opens and nothing changes.
        int currentCash = PlayerPrefs.GetInt("totalcash", 0);

        if (currentCash >= PriceArray[selectedIndex])
        {
            currentCash -= PriceArray[selectedIndex];

            PlayerPrefs.SetInt("car" + selectedIndex, 1);

            CarBuyButton.gameObject.SetActive(false);
            LockSprite.gameObject.SetActive(false);


            PlayerPrefs.SetInt("totalcash", currentCash);

            text_totalCash.text = PlayerPrefs.GetInt("totalcash", 0) + "";
            // The bought car's price drops to 0, so the text shows 0.
            ResetPrices();
        }
        else
        {
            ShowLockedDialog();
        }

        // Saves on both branches, even when nothing changed.
        PlayerPrefs.Save();
    }

    public void UnlockButtons_onClick(GameObject sender)
    {
        ButtonSoundObject.audio.Play();
        Application.LoadLevel("Store");
    }
    public void StoreSuccessfullPurchaseEventListener(string productId)
    {
        ButtonSoundObject.audio.Play();
        string UniqueName = string.Empty;
        Debug.Log("**** CarSelectionScript:  StoreSuccessPurchaseEventListener " + UniqueName + ".unlockcars");
        // Either product unlocks every car; only the "unlockeverything" product also sets its own
        // flag below.
        if (productId == (UniqueName) + ".unlockcars"
            || productId == (UniqueName) + ".unlockeverything")
        {
            unlockAllButton.gameObject.SetActive(false);
            for (int i = 0; i < Cars.Length; i++)
            {
                PlayerPrefs.SetInt("car" + i, 1);
            }
            PlayerPrefs.Save();
            if (unlockAllButton != null) unlockAllButton.SetActive(false);

            LockSprite.gameObject.SetActive(false);
            if (CarBuyButton)
            {
                CarBuyButton.gameObject.SetActive(false);
            }
            ResetPrices();

            // Set for both products.
            PlayerPrefs.SetInt("unlockcars", 1);
            PlayerPrefs.Save();
        }

        if (productId == (UniqueName) + ".unlockeverything")
        {
            PlayerPrefs.SetInt("unlockeverything", 1);
            PlayerPrefs.Save();
        }

    }

    /// <summary>
    /// Only ever lowers prices to 0 for owned cars and never restores them, then refreshes the text
    /// for the car shown now.
    /// </summary>
    public void ResetPrices()
    {
        for(int i=0;i<PriceArray.Length;i++)
        {
            if (PlayerPrefs.GetInt("car"+i) == 1)
            {
                PriceArray[i] = 0;
            }
        }
        text_price.text = PriceArray[selectedIndex] + "";
    }

    /// <summary>
    /// Select and Back are turned off while the dialog is open; LockedDialogOkButton_OnClick turns
    /// them back on.
    /// </summary>
    public void ShowLockedDialog()
    {
        LockedDialog.SetActive(true);
        SelectButton.GetComponent<DialogButton>().SetActive(false);
        BackButton.GetComponent<DialogButton>().SetActive(false);
    }

    public void LockedDialogOkButton_OnClick(GameObject sender)
    {
        ButtonSoundObject.audio.Play();

        LockedDialog.SetActive(false);

        SelectButton.GetComponent<DialogButton>().SetActive(true);
        BackButton.GetComponent<DialogButton>().SetActive(true);

    }

    /// <summary>
    /// Hides the current car and resets its local y to 2, then moves forward only if Next was
    /// visible.
    /// </summary>
    public void NextCarButton_ClickListener(GameObject sender)
    {
        ButtonSoundObject.audio.Play();
        Cars[selectedIndex].gameObject.SetActive(false);
        Cars[selectedIndex].localPosition = new Vector3(Cars[selectedIndex].localPosition.x,
                                                          2,
                                                          Cars[selectedIndex].localPosition.z);
        CarSpecs[selectedIndex].gameObject.SetActive(false);

        if (NextCarButton.gameObject.activeSelf)
        {
            selectedIndex++;

        }
        // Example: with 3 cars, going from index 1 to 2 hides Next, since 2 < 2 is false.
        NextCarButton.gameObject.SetActive(selectedIndex < Cars.Length - 1);
        PreviousCarButton.gameObject.SetActive(true);
        CarSpecs[selectedIndex].gameObject.SetActive(true);
        // The lock sprite and buy button show together, only for a car that is not owned.
        LockSprite.gameObject.SetActive(PlayerPrefs.GetInt("car" + selectedIndex, 0) == 0);
        CarBuyButton.gameObject.SetActive(LockSprite.gameObject.activeSelf);
        Cars[selectedIndex].localPosition = new Vector3(Cars[selectedIndex].localPosition.x,
                                                          2,
                                                          Cars[selectedIndex].localPosition.z);
        Cars[selectedIndex].gameObject.SetActive(true);
        text_price.text = PriceArray[selectedIndex] + "";
    }

    /// <summary>
    /// Mirrors the Next handler; it does not reset the car's height and hides Previous once index 0
    /// is reached.
    /// </summary>
    public void PreviousCarButton_ClickListener(GameObject sender)
    {
        ButtonSoundObject.audio.Play();
        CarSpecs[selectedIndex].gameObject.SetActive(false);

        Cars[selectedIndex].gameObject.SetActive(false);
        if (PreviousCarButton.gameObject.activeSelf)
        {
            selectedIndex--;
        }
        CarSpecs[selectedIndex].gameObject.SetActive(true);
        LockSprite.gameObject.SetActive(PlayerPrefs.GetInt("car" + selectedIndex, 0) == 0);
        CarBuyButton.gameObject.SetActive(LockSprite.gameObject.activeSelf);
        NextCarButton.gameObject.SetActive(true);
        PreviousCarButton.gameObject.SetActive(selectedIndex > 0);
        Cars[selectedIndex].gameObject.SetActive(true);
        text_price.text = PriceArray[selectedIndex] + "";
    }

    public void SelectCarButton_ClickListener(GameObject sender)
    {
        ButtonSoundObject.audio.Play();

        // A car that is not owned opens the locked dialog and the scene stays.
        if (PlayerPrefs.GetInt("car" + selectedIndex, 0) == 0)
        {

            ShowLockedDialog();
            return;

        }
        selectedBus = selectedIndex;
        // "Truck" keeps the choice 1-based, while selectedBus keeps it 0-based.
        PlayerPrefs.SetInt("Truck", selectedIndex + 1);
        PlayerPrefs.Save();
        sceneManager.LoadLevelSelection();
    }

    public void BackCarButton_ClickListener(GameObject sender)
    {
        ButtonSoundObject.audio.Play();
        sceneManager.LoadMainMenu();
    }
}
