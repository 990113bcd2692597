/*
 * Keeps a fixed-size, array-backed history of ActionInfo entries, with curNum counting the live
 * entries and marking the write slot, and supports one-step undo and redo. addAction writes at the
 * cursor and clears the pending undone entry, so redo restores only an undo that no later add has
 * followed. killLastOnes and resetAll shrink or clear the history, and getAction and
 * getDetailedAction read only positions below the cursor.
 */
using System;
using System.Windows.Forms;

namespace Gfx2
{
    public class Historique
    {
        protected ActionInfo[] actionList;
        protected ActionInfo unDoneAction;
        protected int actionListMax;
        protected int curNum;

        public Historique(int maxAction)
        {
            curNum = 0;
            // Sizes of 2 or less fall back to 5 slots, so new Historique(2) holds 5 entries.
            if (maxAction > 2)
            {
                actionListMax = maxAction;
            }
            else
            {
                actionListMax = 5;
            }

            actionList = new ActionInfo[actionListMax];
            // Slot 0 holds a placeholder, but curNum stays 0, so readers never return it, and the
            // first add overwrites it.
            actionList[0] = new ActionInfo(new NBFilterParams(" -- Aucune action n'a été effectuée -- ", 0));
        }

        public void addAction(ActionInfo action)
        {
            try
            {
                // When curNum equals actionListMax the index throws, the catch shows a message,
                // and curNum is left unchanged.
                actionList[curNum] = action;
                curNum++;
                unDoneAction = null;
            }
            catch (Exception e)
            {
                MessageBox.Show("dans addAction \n\n" + e.Message);
            }
        }

        public void undoLastAction()
        {
            if (curNum != 0)
            {
                // Only one undone entry is kept, so after two undos only the second can be redone.
                unDoneAction = actionList[curNum - 1];
                curNum--;
            }
        }

        public void redoLastAction()
        {
            if (curNum < actionListMax && unDoneAction != null)
            {
                actionList[curNum] = unDoneAction;
                curNum++;
                unDoneAction = null;
            }
        }

        public void killLastOnes(int depth)
        {
            while (curNum - 1 >= 0 && depth > 0)
            {
                try
                {
                    // Clearing each slot drops the reference to the removed entry.
                    actionList[curNum - 1] = null;
                    curNum--;
                    depth--;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    break;
                }
            }

            if (curNum == 0)
                actionList[0] = new ActionInfo(new NBFilterParams(" -- Aucune action n'a été effectuée. -- ", 0));
        }

        public int getActionNumber()
        {
            return curNum;
        }

        public string getAction(int position)
        {
            if (position >= 0 && position < curNum)
                return actionList[position].getLibelle();
            else
                return null;
        }

        public string[] getDetailedAction(int position)
        {
            int i = 0;
            int length = 2;

            // The length is the entry's value count plus one for the label, and since position is
            // below curNum, position % curNum equals position.
            if (position >= 0 && position < curNum)
                length = actionList[position % curNum].getInfoValuesLength() + 1;
            else
                length = 2;

            string[] s = new string[length];

            if (position >= 0 && position < curNum)
            {
                s[0] = actionList[position].getLibelle();
                // s[0] holds the label and s[1] onward hold the values in order.
                for (i = 0; i < length - 1; i++)
                {
                    s[i + 1] = actionList[position].getInfoValues(i);
                }
                return s;
            }
            else
                return null;
        }

        public void resetAll()
        {
            actionList = null;
            curNum = 0;
            unDoneAction = null;
            actionList = new ActionInfo[actionListMax];
            actionList[0] = new ActionInfo(new NBFilterParams(" -- Aucune action n'a été effectuée -- ", 0));
        }
    }
}
