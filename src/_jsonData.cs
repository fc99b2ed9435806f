/// <summary>
/// Plain serializable data classes nest into one record: _jsonData holds request fields and a
/// _purchasedDetails, which holds a _payload, which holds a jsonFullData of order fields; every
/// value is a string.
/// </summary>
[System.Serializable]
public class _jsonData {
    public string action;
    public string user_id;
    public string device_id;
    public string bv;
    public string platform;

    public string product_id;
    public string coins;
    public string enc_coins;
    public string key_coins;

    public _purchasedDetails purchase_details;
}

[System.Serializable]
public class _purchasedDetails {
    public string store;
    public string TransactionID;
    public _payload Payload;
}

[System.Serializable]
public class _payload
{
    public string signature;
    /// <summary>
    /// Holds the order fields as a nested object beside the signature string, not as raw text.
    /// </summary>
    public jsonFullData json;
}

[System.Serializable]
public class jsonFullData{
    public string orderId;
    public string packageName;
    public string productId;
    public string purchaseTime;
    public string purchaseState;
    public string purchaseToken;
}
