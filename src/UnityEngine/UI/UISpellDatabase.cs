/*
 * Stores spell entries with an icon, a price, a cooldown and lock flags in a ScriptableObject
 * asset, retrievable by array position or by ID.
 */
using UnityEngine;

namespace UnityEngine.UI
{
    [System.Serializable]
    public class UISpellInfo
    {
        public int ID;
        public Sprite Icon;
        public int precio;
        public bool Infinito;
        public bool Bloqueado;
        public float Cooldown;
    }

    public class UISpellDatabase : ScriptableObject
    {
        public UISpellInfo[] spells;

        public UISpellInfo Get(int index)
        {
            return spells[index];
        }

        /// <summary>
        /// Scans in order and returns the first spell with a matching ID, or null; with duplicate
        /// IDs, the later entries are never reached.
        /// </summary>
        public UISpellInfo GetByID(int ID)
        {
            for (int i = 0; i < spells.Length; i++)
            {
                if (spells[i].ID == ID)
                {
                    return spells[i];
                }
            }
            return null;
        }

        public int GetLength()
        {
            return spells.Length;
        }
    }
}
