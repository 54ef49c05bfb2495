/*
 * Stores user choices for the inner war: automatic sign-up and fighting, the plants to use, and an
 * optional fixed challenge time.
 */
using System;
using System.Collections.Generic;

namespace Faster.WinPvZ.Entity
{
    public class InnerWarSetting
    {
        private bool enableChallengeTime;
        private DateTime challengeTime;
        private bool autoSignUp;
        private bool autoWar;
        private List<Faster.Entity.PlantInfo> plants;

        public bool AutoSignUp { get { return this.autoSignUp; } set { this.autoSignUp = value; } }

        public bool AutoWar { get { return this.autoWar; } set { this.autoWar = value; } }

        public List<Faster.Entity.PlantInfo> Plants { get { return this.plants; } set { this.plants = value; } }

        public bool EnableChallengeTime { get { return this.enableChallengeTime; } set { this.enableChallengeTime = value; } }

        public DateTime ChallengeTime { get { return this.challengeTime; } set { this.challengeTime = value; } }
        /// <summary>
        /// Only the challenge time gets a default, 20:45:00 on a fixed day; Plants stays null and
        /// the flags false until assigned.
        /// </summary>
        public InnerWarSetting()
        {
            this.challengeTime = new DateTime(2000, 1, 1, 20, 45, 00);
        }
    }
}
