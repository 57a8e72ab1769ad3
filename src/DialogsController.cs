/*
 * Maps each kind of mascot remark to a fixed set of lines and hands out one of them on request.
 * The table is static and filled once, so every instance shares it. Say looks up the kind and
 * picks a line at random.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The mascot's lines for each kind of remark. Say picks one of them at random.
/// </summary>
public class DialogsController : MonoBehaviour
{
    /// <summary>
    /// Each kind is listed at most once. A kind that is left out makes Say return an empty string.
    /// </summary>
    static readonly Dictionary<DialogType, MascottDialog[]> dialogs = new Dictionary<DialogType, MascottDialog[]>
    {
        { DialogType.GeneralOpening, Lines("WELCOME BACK, BOSS!", "THIS PLACE LOOKS GREAT!") },
        { DialogType.Opponents, Lines("ZOMBIES! SEND THE POLICE IN!", "CLEAR THEM OUT AND WE CAN BUILD HERE.") },
        { DialogType.NotBuilded, Lines("THE AREA IS CLEAR. LET'S BUILD!", "THIS LAND IS WAITING FOR A BUILDING.") },
        { DialogType.Soldiers, Lines("STRONGER COPS BEAT ZOMBIES FASTER.", "TRAIN THE POLICE HERE.") },
        { DialogType.Gym, Lines("A FIT TOWN EARNS MORE.", "TRAIN AT THE GYM FOR MORE GOLD.") },
        { DialogType.Achievements, Lines("LOOK AT ALL THOSE MEDALS!", "EVERY MEDAL MEANS MORE GOLD.") },
        { DialogType.Fireman, Lines("THE FIREMEN BLESS A BUILDING.", "TAP THE BLESSED BUILDING FOR EXTRA GOLD!") },
        { DialogType.Townhall, Lines("GEMS RAISE YOUR PRESTIGE.", "MORE PRESTIGE, MORE GOLD!") },
        { DialogType.Gift, Lines("A GIFT FOR YOU!") },
        { DialogType.Deal, Lines("I HAVE A DEAL FOR YOU.") },
        { DialogType.EndDeal, Lines("PLEASURE DOING BUSINESS!") },
        { DialogType.DoubleCoins, Lines("DOUBLE COINS! TAP FAST!") },
        { DialogType.FightWon, Lines("VICTORY! THE AREA IS CLEAR.") },
        { DialogType.FightLose, Lines("THEY WERE TOO STRONG. TRAIN AND TRY AGAIN!") },
        { DialogType.Fighting, Lines("TAP! TAP! TAP!") },
        { DialogType.Tappers, Lines("KEEP TAPPING!", "MORE PEOPLE, MORE GOLD.") }
    };

    static MascottDialog[] Lines(params string[] texts)
    {
        // Every call passes at least one text, so no entry in the table is an empty array.
        return texts.Select(t => new MascottDialog { Text = t }).ToArray();
    }

    /// <summary>
    /// None and any kind without lines give an empty line.
    /// </summary>
    public string Say(DialogType type)
    {
        MascottDialog[] lines;
        if (!dialogs.TryGetValue(type, out lines))
        {
            return string.Empty;
        }
        // The integer Random.Range excludes its upper bound, so with two lines the index is 0 or
        // 1, and a kind with one line always gives that line.
        return lines[Random.Range(0, lines.Length)].Text;
    }
}
