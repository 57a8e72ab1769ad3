/*
 * Lists each in-game dialog kind, plus a None value at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using ClickerCore;

public enum DialogType { GeneralOpening, Opponents, NotBuilded, Soldiers, Gym, Achievements, Fireman, Townhall, Gift, Deal, EndDeal, DoubleCoins, FightWon, FightLose, Fighting, Tappers, None}
