using UnityEngine;

/// <summary>
/// Keeps the kill counts and the player's money, which pays for food and drink.
/// </summary>
public class GameManager : MonoBehaviour
{
    public int money;
    public int foodPrice = 10;
    public int drinkPrice = 5;
    public int killedEnemies;
    public int killedPolice;

    void Awake()
    {
        Scripts.gameManager = this;
    }

    public void AddKilledEnemy()
    {
        killedEnemies++;
    }

    public void AddKilledPolice()
    {
        killedPolice++;
    }

    public bool Eat()
    {
        return Pay(foodPrice);
    }

    public bool Drink()
    {
        return Pay(drinkPrice);
    }

    /// <summary>
    /// Takes the price out of the money; when the money does not cover it, nothing is taken.
    /// </summary>
    private bool Pay(int price)
    {
        if (money < price) return false;
        money -= price;
        return true;
    }
}
