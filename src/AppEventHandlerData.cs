using UnityEngine;

// The app's store and social settings, held by the scene.
public class AppEventHandlerData : MonoBehaviour
{
    public enum Account { AlleTro, Wellanor, Dradarel, JalviTra }

    [System.Serializable]
    public class Product
    {
        public string productId;
    }

    public static AppEventHandlerData Instance { get; private set; }

    public Account account;
    public Product unlockAllProduct = new Product();

    private void Awake()
    {
        Instance = this;
    }
}
