using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Unibill;

using TorviMex.Core;
using TorviMex.Racing;

namespace VELVADOR.NFS
{
    /// <summary>
    /// This is the local Store variable. It helps you setting the things in the game to work,
    /// like super sonic ads, iap purchase events, analitics, ad rewards... 
    /// </summary>
    public class Store : MonoBehaviour
    {
        /// <summary>
        /// Monetizationdatabase loaded from Resources
        /// </summary>
        private MonetizationDatabase database;

        /// <summary>
        /// game database
        /// </summary>
        private RaceGameDatabase gameDatabase;
 
        /// <summary>
        /// UnibillManagers that implemnetes Unibiller variables..
        /// </summary>
        private UnibillerManager uniBillerManager;
        /// <summary>
        /// Super sonic variable that is used for ads.
        /// </summary>
        public SuperSonicBehaviour superSonic;
       
        public AnaliticsBehaviour analitics;

        /// <summary>
        /// If the store is enabled
        /// </summary>
       private bool isEnabled;

        /// <summary>
        /// IapItems that retrieve all the IAP items.
        /// </summary>
       private IAPItem[] iapItems;

        /// <summary>
        /// the secret SuperSonic application key that was obtainter; this also gives the name for which you need
        /// to create in the inspector.
        /// </summary>
       private string superSonicID;

        /// <summary>
        /// The amount that needs to be rewarded for offer wall playing.
        /// </summary>
       private int rewardForOfferwall;

        /// <summary>
        /// The amount that needs to be rewarded for watching full rewarded video.
        /// </summary>
       private int rewardForVideo;

       /// <summary>
       /// A list of all IAPInformation that could be purchased.
       /// </summary>
       public List<IAPInformation> iapInformations = new List<IAPInformation>();

       /// <summary>
       /// If an IAP disables the ads.
       /// </summary>
       public bool IAPDisablesAds;

       /// <summary>
       /// If debug is enabled.
       /// </summary>
       public bool DEBUG;
        
        /// <summary>
        ///  Initialize game on awake.
        /// </summary>
        void Awake()
       {
           // Both databases load from Resources on every wake, whatever was set in the inspector.
           // Without the monetization database, the IAP list, ad key and rewards stay unset.
           database = Resources.Load("MonetizationDatabase") as MonetizationDatabase;
           gameDatabase = Resources.Load("RaceGameDatabase") as RaceGameDatabase;

           uniBillerManager = GetComponent<UnibillerManager>();

           if (database == null)
           {
               return;
           }
          
            if(iapItems == null || iapItems.Length <= 0 )
            {
                iapItems = database.GetIAPItems();
            }
            
            superSonicID =  database.GetSuperSonicApplicationKey();
            rewardForOfferwall = database.GetAmountForOfferWall(); // OFFERWALL
            rewardForVideo = database.GetAmountForWatchingVideo(); // REWARDED VIDEO
       }
       
       /// <summary>
       /// Use start because everything needs to be initialized first.
       /// </summary>
       void Start()
       {
           // Runs in Start, so the key and reward amounts read in Awake are ready first.
           superSonic.Init(superSonicID, rewardForOfferwall, rewardForVideo); // pass APP_KEY and reward amount for reward video and offerwall
       }

       /// <summary>
       /// Subscribe to all events.
       /// </summary>
        void OnEnable()
        {
            // Needs a UnibillerManager on the same object; without one, this throws.
            uniBillerManager.OnReceivePurchaseState += onReceivePurchaseState;
            isEnabled = true;
        }

        /// <summary>
        /// Unsubscribe to all events
        /// </summary>
        void OnDisable()
        {
            uniBillerManager.OnReceivePurchaseState -= onReceivePurchaseState;
            isEnabled = false;
        }

        /// <summary>
        /// Called when we received a purchase state
        /// </summary>
        /// <param name="succes"></param>
        /// <param name="id"></param>
        void onReceivePurchaseState(bool succes, string id)
        {
            // Any answer, success or failure, re-enables the store buttons that BtnHandler locked.
            if (DEBUG)
            {
                Debug.Log("STORE: Purchase with id: " + id + " is succes: " + succes);
            }
            
            isEnabled = true;
            SetAllButtons();

            if(succes)
            {
                // Every item with a matching ID pays out, and any paid purchase turns ads off.
                for (int i = 0; i < iapItems.Length; i++)
                {
                    if (iapItems[i].ID == id)
                    {
                        analitics.PlayerSuccesFullyBuyed(id);
                        AddMoney(iapItems[i].AmountToGive);
                        DisableAd();
                    }
                }
            }
        }

        /// <summary>
        /// Add the amount of money.
        /// </summary>
        /// <param name="amount"></param>
        void AddMoney(int amount)
        {
           Global.AddMoney(amount);
        }

        /// <summary>
        /// Add a gold amount.
        /// </summary>
        /// <param name="amount"></param>
        void AddGold(int amount)
        {
            Global.Gold += amount;
        }

        /// <summary>
        /// Set all buttons enabled or not.
        /// </summary>
        private void SetAllButtons()
        {
            // Every subscribed button follows the single isEnabled flag, so only one purchase can
            // be open at a time.
            foreach (IAPInformation info in iapInformations)
            {
                info.IsEnabled = isEnabled;
            }
        }

        /// <summary>
        /// Set the information of the different iap items in the game.
        /// </summary>
        [ContextMenu("Set Information")]
        void SetInformation()
        {
            if (gameDatabase == null)
            {
                database = Resources.Load("MonetizationDatabase") as MonetizationDatabase;
            }

            // Assumes iapInformations holds at least as many entries as the database has items,
            // matched by position.
            iapItems = database.GetIAPItems();

            for (int i = 0; i < iapItems.Length; i++ )
            {
                IAPInformation info = iapInformations[i];
                IAPItem item = iapItems[i];

                info.DescriptionText.text = item.Description;
                info.TitleText.text = item.Name;
                info.ID = item.ID;
                info.PriceText.text = item.Price.ToString();
                info.NoAdsText.gameObject.SetActive(IAPDisablesAds);
            }
        }

        /// <summary>
        /// Subscribe an IAPInformation so we can actually enable and disable the buttons to collide with
        /// onreceivepurchasestate
        /// </summary>
        /// <param name="info"></param>
        public void Subscribe(IAPInformation info)
        {
            // Button info registers itself here so that SetAllButtons can lock and unlock it.
            iapInformations.Add(info);
        }

        void AddMoneyInEditor(int i)
        {
        }

        /// <summary>
        /// Button handlers with index intens = index
        /// </summary>
        /// <param name="i"></param>
        public void BtnHandler(int i)
        {
            if(DEBUG)
            {
                AddMoneyInEditor(i);
            }
            
            // While a purchase is pending, further taps are ignored until onReceivePurchaseState
            // answers.
            if(!isEnabled)
            {
                return;
            }

            // The index i must be a valid position in iapItems, matching the button's slot.
            analitics.PlayerPressedButton("Store", "IAP "+ iapItems[i].ID);
            Debug.Log("Try to Buy the iap with ID: " + iapItems[i].ID);
            Unibiller.initiatePurchase(iapItems[i].ID, string.Empty);
            isEnabled = false;

            SetAllButtons();
        }

        /// <summary>
        /// How do we want to disable an ad?
        /// </summary>
        public void DisableAd ()
        {
            // Turns the ads flag off on the monetization database asset.
            database.AdsEnabled = false;
        }

        /// <summary>
        /// Show a video
        /// </summary>
        public void ShowVideo()
        {
            if (superSonic == null)
            {
                return;
            }
            
            superSonic.ShowRewardedVideo();
            analitics.PlayerPressedButton("Store", "ShowRewardedVideo");
        }

        /// <summary>
        /// Show the offerwall.
        /// </summary>
        public void ShowOfferWall()
        {
            if (superSonic == null)
            {
                return;
            }

            superSonic.ShowOfferWall();
        }

        /// <summary>
        /// Get the name of the IAP
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetIAPName(string id)
        {
            return GetIAPByID(id).Name;
        }

        /// <summary>
        /// Get the description of the IAP
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetIAPDescription(string id)
        {
            return GetIAPByID(id).Description;
        }

        /// <summary>
        /// Get the amount of the IAP
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetIAPAmount(string id)
        {
            return GetIAPByID(id).AmountToGive;
        }

        /// <summary>
        /// Get the actual IAP (ONLY variables that are in the IAP that was retrieved from xml)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IAPItem GetIAPByID(string id)
        {
            if (iapItems == null || iapItems.Length <= 0)
                return null;

            IAPItem toReturn = null;

            // If IDs repeat, the last match wins. No match returns null, so the name, description
            // and amount getters throw on unknown IDs.
            for (int i = 0; i < iapItems.Length; i++)
            {
                if (iapItems[i].ID == id)
                {
                    toReturn = iapItems[i];
                }
            }

            return toReturn;
        }
    }
}
