/*
 * Caches the strings "1", "2", … so a number can be turned into text without building a new string
 * on repeat calls.
 */
using UnityEngine;
using System.Collections.Generic;
public class HPstring : Singleton<HPstring>
{
    [SerializeField] private List<string> value = new List<string>();
    [SerializeField] private int length = 0;

    public string Get(int number)
    {
        if (length < number)
        {
            addValue(number);
        }
        // The index is number - 1, so number must be at least 1. With length 3, Get(5) first adds
        // "4" and "5".
        return value[number - 1];
    }

    private void addValue(int number)
    {
        for (int i = length; i < number; i++)
        {
            value.Add((i + 1).ToString());
            length++;
        }
    }
}
