/*
 * Holds the session's coin balance in static fields; Buy deducts only when the balance covers the
 * sum, and otherwise raises nomoney for NoMoneyReact to flash.
 */
using UnityEngine;

static class MoneySistem
{
    public static int Money = 200;
    public static bool nomoney = false;
    public static bool Buy(int sum )
    {

       if (Money >= sum)
       {
            Money -= sum;
            return true;
       }
       else
       {
            nomoney = true;
            return false;
       }
    }

    public static void Back(int sum)
    {
        Money += sum;
    }
}
