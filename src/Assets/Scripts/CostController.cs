using UnityEngine;

public static class CostController
{
    // ценность уровня пушки: урон в секунду, умноженный на эффект замедления
    public static int CostOnParametr(float reloadTime, float damage, float effect)
    {
        return (int)(damage / reloadTime * effect);
    }
}
