/*
 * Converts between text and tag blocks. Tag data is decoded as ASCII and cut at the first null,
 * and text is split into 4-byte blocks grouped into lists of a given block count.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Cathexis.IDBlue;

namespace RFID_registry_app
{
	class Utils
	{
		public static string GetStringFromArrayList(ArrayList data)
		{
			string dataAsString = "";

			ASCIIEncoding ascii = new ASCIIEncoding();

			foreach (Block myBlock in data)
			{
				dataAsString += ascii.GetString(myBlock.Data, 0, myBlock.Data.Length);
			}

			if (dataAsString.IndexOf('\0') != -1)
				return dataAsString.Substring(0, dataAsString.IndexOf('\0'));
			else return dataAsString;
		}

		public static ArrayList SplitAndCreateArrayList(string txt, int nrOfBlocksPrList)
		{
			// Text longer than 252 characters (16*16-4) is cut to that length.
			if(txt.Length>(16*16-4))
				txt = txt.Substring(0, 16*16-4);
			// Each group holds 4*nrOfBlocksPrList characters. With 10 characters and 2 blocks per
			// list, the groups have 8 and 2 characters. The recursion builds the tail first and
			// inserts each head at index 0, which keeps the order. Empty text gives one list with
			// no blocks.
			if(txt.Length<=4*nrOfBlocksPrList)
			{
				ArrayList retArray = new ArrayList();
				retArray.Insert(0, CreateArrayListFromString(txt));
				return retArray;
			}
			else
			{
				ArrayList retArray = SplitAndCreateArrayList(txt.Substring(4*nrOfBlocksPrList), nrOfBlocksPrList);
				retArray.Insert(0, CreateArrayListFromString(txt.Substring(0, 4*nrOfBlocksPrList)));
				return retArray;
			}
		}

		public static ArrayList CreateArrayListFromString(string txt)
		{
			ArrayList retArray = new ArrayList();
			byte[] intData = new byte[4];
			int maxData = txt.Length;
            
			// The length is rounded up to a multiple of 4 and the gap is filled with zero bytes,
			// so "abcde" gives "abcd" and "e\0\0\0". Each char keeps only its low byte.
			if(maxData%4 != 0)
				maxData = txt.Length+(4-txt.Length%4);
			for(int i=0; i<maxData; i++)
			{
				if(i%4 == 0) {intData = new byte[4];}
				if(i >= txt.Length)intData[i%4] = 0; else intData[i%4] = (byte)txt[i];
				if(i%4 == 3){retArray.Add(new Block(intData));}
			}
			return retArray;
		}
		
	}
}
