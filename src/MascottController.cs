/*
 * Chooses what a scene mascot says and when. A stage change cancels any pending opening, slides
 * the mascot in from one side and speaks an opening line after 5 seconds. From then on,
 * SayBuilding reschedules itself every 8 to 15 seconds, and Say and InstaSay restart that loop.
 * Undefeated opponents decide the line first, then an unbuilt building, then the building's type.
 * The double-coins state overrides all of these.
 */
using System.Collections;
using ClickerCore;
using UnityEngine;

public class MascottController : MonoBehaviour
{
    private MascottManager mascott;
    private ClickerCore.Model.Building currentBuilding;
    private DialogsController dialogsController;


    private void Awake()
    {
        mascott = FindObjectOfType<MascottManager>();
        dialogsController = FindObjectOfType<DialogsController>();
    }

    private void Start()
    {

    }


    /// <summary>
    /// StopAllCoroutines drops an earlier Opening, so only the latest building's opening plays.
    /// PreviousStage differs only in entering from the right.
    /// </summary>
    public void NextStage(ClickerCore.Model.Building building)
    {
        StopAllCoroutines();
        StartCoroutine(Opening(building));
        mascott.Stop();
        mascott.FromLeft();
    }

    public void PreviousStage(ClickerCore.Model.Building building)
    {
        StopAllCoroutines();
        StartCoroutine(Opening(building));
        mascott.Stop();
        mascott.FromRight();
    }

    public void MoveIn()
    {
        mascott.Stop();
        mascott.MoveIn();
    }

    /// <summary>
    /// Stores the building and restarts the timer without speaking now.
    /// </summary>
    public void Say(ClickerCore.Model.Building currentBuilding)
    {
        CancelInvoke();
        this.currentBuilding = currentBuilding;
        InvokeSay();
    }

    /// <summary>
    /// Speaks at once, cancelling any pending opening and scheduled line, then restarts the timer.
    /// </summary>
    public void InstaSay(DialogType dialogType)
    {
        StopAllCoroutines();
        CancelInvoke();
        mascott.Say(dialogsController.Say(dialogType));
        InvokeSay();
    }

    /// <summary>
    /// The default of 10 means a random delay: Random.Range on ints excludes the maximum, giving 8
    /// to 15 whole seconds. Any other value is used as given.
    /// </summary>
    private void InvokeSay(float time = 10f)
    {
        CancelInvoke();
        if (time == 10f)
        {
            Invoke("SayBuilding", Random.Range(8, 16));
        }
        else
        {
            Invoke("SayBuilding", time);
        }

    }

    private IEnumerator Opening(ClickerCore.Model.Building building)
    {
        CancelInvoke();
        // Set before the wait, so a SayBuilding scheduled during those 5 seconds talks about the
        // new building.
        currentBuilding = building;
        yield return new WaitForSeconds(5f);
        currentBuilding = building;
        if (currentBuilding.Builded && currentBuilding.BuildingType == ClickerCore.BuildingTypes.GENERAL)
        {
            mascott.Say(dialogsController.Say(DialogType.GeneralOpening));
        }
        else
        {
            SayBuilding();
        }

        InvokeSay();
    }

    private void SayBuilding()
    {
        DialogType type = DialogType.None;
        if (!currentBuilding.Opponents.Destroyed)
        {
            switch (GameController.GameState)
            {
                case GameState.FIGHT:
                    type = DialogType.Fighting;
                    break;
                default:
                    type = DialogType.Opponents;
                    break;
            }
        }
        else if (!currentBuilding.Builded)
        {
            type = DialogType.NotBuilded;
        }
        else
        {
            switch (currentBuilding.BuildingType)
            {
                case ClickerCore.BuildingTypes.GENERAL:
                    type = DialogType.Tappers;
                    break;
                case ClickerCore.BuildingTypes.SOLDIERS_RESEARCH:
                    type = DialogType.Soldiers;
                    break;
                case ClickerCore.BuildingTypes.GENERAL_RESEARCH:
                    type = DialogType.Gym;
                    break;
                case ClickerCore.BuildingTypes.ACHIEVEMENTS:
                    type = DialogType.Achievements;
                    break;
                case ClickerCore.BuildingTypes.BLESSED:
                    type = DialogType.Fireman;
                    break;
                case ClickerCore.BuildingTypes.PRESTIGE:
                    type = DialogType.Townhall;
                    break;
            }
        }
        // Applied after the other checks, so double coins wins even during a fight.
        if(GameController.GameState == GameState.DOUBLE_COINS)
        {
            type = DialogType.DoubleCoins;
        }

        // With no match the mascot stays silent, but the next line is still scheduled.
        if (type != DialogType.None)
        {
            mascott.Say(dialogsController.Say(type));

        }


        InvokeSay();
    }
}
