/*
 * Keeps a saved log of purchases and their running total, reachable through the static Instance
 * set in Awake. Start builds the file path under the persistent data folder and loads the log.
 * addPurchasedInfo appends an entry, adds its cost to the total and rewrites the whole encrypted
 * JSON file, so it relies on Start having run first.
 */
using System;
using UnityEngine;
using FullSerializer;        //UserProgress
using DalnoRa.Game.Common;
using DalnoRa.Core;
using System.Collections.Generic;
using System.Security.Cryptography;

public class AboutPurchased : MonoBehaviour
{
    public static AboutPurchased Instance;

    public PurchasedInfo purchasedInfo;
    string path;

    private void Awake()
    {
        Instance = this;
        
    }

    private void Start()
    {
        path = Application.persistentDataPath + "/PurchasedInfo.json";
        Load();  
    }
    public float allMoney
    {
        get
        {
            return purchasedInfo.allMoney;
        }
        set
        {
            // Assigning adds to the stored total rather than replacing it: with 10 stored,
            // allMoney = 2.5 leaves 12.5.
            purchasedInfo.allMoney += value;
        }
    }
    public float lastPurchaseCost
    {
        get
        {
            try
            {
                // With an empty list the index is -1 and the lookup throws, so the catch turns
                // that into 0.
                return purchasedInfo.iapdata[purchasedInfo.iapdata.Count - 1].cost;
            }
            catch
            {
                return 0;
            }
             
        }
    }

    public void addPurchasedInfo(DateTime time, float cost, int level, string storeId, TypePurchased type)
    {
        
        IapData pur = new IapData();
        // The time is stored as day/month/year hours:minutes text, not as a DateTime.
        pur.time = string.Format("{0:dd/MM/yyyy HH:mm}", time);
        pur.cost = cost;
        pur.level = level;
        pur.storeId = storeId;
        pur.type = type;
        purchasedInfo.iapdata.Add(pur);
        allMoney = cost;

        Save();
    }

    private void Load()
    {
        // A missing or empty file leaves an empty log with a zero total.
        purchasedInfo = new PurchasedInfo();
        if (FileUtils.FileExistsApplication(path)) //загрузка сериализированного в Json чтения значений игроком с файла 
        {
            fsSerializer serializer = new fsSerializer();
            // If the loader returns null, the empty log created above is kept.
            purchasedInfo = FileUtils.LoadJsonFileCrypt<PurchasedInfo>(serializer, path) ?? purchasedInfo;
        }

    }
    private void Save()
    {
        FileUtils.SaveJsonFileCrypt(path, purchasedInfo);
    }
    
}

[System.Serializable]
public class PurchasedInfo
{
    public float allMoney = 0;
    public List<IapData> iapdata = new List<IapData>();
}
