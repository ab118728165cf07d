/*
 * Stores robot definitions, each with a prefab, a speed and a price, in a ScriptableObject asset,
 * and looks them up by array position or by ID.
 */
using UnityEngine;

namespace UnityEngine.UI
{
    [System.Serializable]
    public class RobotInfo
    {
        public int ID;
        public float Velocidad;
        public int Precio;
        public bool Oculto;
        public GameObject Robot;
    }

    public class RobotDatabase : ScriptableObject
    {
        public RobotInfo[] Robots;

        public RobotInfo Get(int index)
        {
            return Robots[index];
        }

        /// <summary>
        /// Returns the first robot whose ID matches, or null when none does.
        /// </summary>
        public RobotInfo GetByID(int ID)
        {
            for (int i = 0; i < Robots.Length; i++)
            {
                if (Robots[i].ID == ID)
                {
                    return Robots[i];
                }
            }
            return null;
        }

        public int GetLength()
        {
            return Robots.Length;
        }
    }
}
