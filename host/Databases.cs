// The level, robot and spell databases, as the project's ScriptableObject assets would hold them.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    static class Databases
    {
        public const int Levels = 18;

        public static LevelDatabase LevelsDb()
        {
            LevelDatabase db = ScriptableObject.CreateInstance<LevelDatabase>();
            db.levels = Build.Fill(Levels, i => new LevelInfo { ID = i, Planta = i / 6 + 1, Nivel = i % 6 + 1, MarkRef = 20 + 2 * i, Ganancia = 10 + 2 * i });
            return db;
        }

        /// <summary>Robot 0 is free, robot 3 is the one sharing unlocks, robot 4 is hidden.</summary>
        public static RobotDatabase RobotsDb()
        {
            RobotDatabase db = ScriptableObject.CreateInstance<RobotDatabase>();
            int[] prices = { 0, 20, 40, 60, 100 };
            db.Robots = Build.Fill(prices.Length, i =>
            {
                GameObject robot = Build.Prefab("Robot" + i);
                Build.Obj("Cuerpo", robot).AddComponent<Animator>();
                return new RobotInfo { ID = i, Velocidad = 5 + i, Precio = prices[i], Oculto = i == 4, Robot = robot };
            });
            return db;
        }

        /// <summary>Jump (infinite), shield, turbo and clear fog.</summary>
        public static UISpellDatabase SpellsDb()
        {
            UISpellDatabase db = ScriptableObject.CreateInstance<UISpellDatabase>();
            int[] prices = { 0, 10, 15, 20 };
            db.spells = Build.Fill(prices.Length, i => new UISpellInfo
            {
                ID = i, Icon = Build.Blank("Spell" + i), precio = prices[i], Infinito = i == 0, Cooldown = i == 0 ? 1 : 3
            });
            return db;
        }
    }
}
