    /// <summary>
    /// Contract for an advertising bridge: start and pause/resume hooks, age and gender targeting,
    /// and three ad kinds (rewarded video, interstitial, offerwall). Each kind has an init taking
    /// an app key and user id, an availability check and a show call, and rewarded video can also
    /// be shown or queried by placement name.
    /// </summary>
    public interface SupersonicIAgent
    {
        void start(); 

        // lifecycle
        void onResume ();
        void onPause ();

        // targeting const and var-s 
        void setAge (int age);

        void setGender(string gender);
        
        // Rewarded Video
        void initRewardedVideo(string appKey, string userId);
        void showRewardedVideo();
        bool isRewardedVideoAvailable();
        void showRewardedVideo(string placementName);
        SupersonicPlacement getPlacementInfo(string name);
        
        // Interstial
        void initInterstitial (string appKey, string userId);
        void showInterstitial ();
        bool isInterstitialAdAvailalbe();
        
        // Offerwall
        void initOfferwall(string appKey, string userId);
        void showOfferwall();
        bool isOfferwallAvailable ();
        void getOfferwallCredits();
    }
