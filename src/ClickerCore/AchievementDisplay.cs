/*
 * Holds what is shown for one achievement: its medal now and next, its title and description, and
 * the current and next bonus as whole percentages. AchievementsController builds one of these per
 * stored achievement. On each check pass it rewrites the medal, percentage and description fields,
 * finding the entry by Type.
 */
using ClickerCore.Model;

namespace ClickerCore
{
    public class AchievementDisplay
    {
        public AchievementDisplay(int achievementID, AchievementType achievementType, AchievementMedal currentMedal, AchievementMedal nextMedal, string title, int currentIncrease, int nextIncrease, SkillType skill, string description)
        {
            AchievementID = achievementID;
            Type = achievementType;
            CurrentMedal = currentMedal;
            NextMedal = nextMedal;
            Title = title;
            CurrentIncrease = currentIncrease;
            NextIncrease = nextIncrease;
            Skill = skill;
            Description = description;
        }

        public int AchievementID { get; set; }
        public AchievementType Type { get; set; }
        public AchievementMedal CurrentMedal { get; set; }
        public AchievementMedal NextMedal { get; set; }
        public string Title { get; set; }
        public int CurrentIncrease { get; set; }
        public int NextIncrease { get; set; }
        public SkillType Skill { get; set; }
        public string Description { get; set; }
    }
}
