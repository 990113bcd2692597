/*
 * Wraps a filter's parameters, exposing its label and info values, and stamps each instance with a
 * sequential id taken from a shared static counter.
 */
using System;

namespace Gfx2 {
	public class ActionInfo {
		
		protected static int numberOfAction = 0;
		protected FilterParams filterParams;
		
		protected int id;
		
		public ActionInfo(FilterParams fp) {
			id = numberOfAction++;
			filterParams = fp;
		}
		
		public String getLibelle() {
			return filterParams.libelle;
		}
		
		public String getInfoValues(int pos) {
			return filterParams.infoValues[pos];
		}
		
		public int getInfoValuesLength() {
			return filterParams.infoValues.Length;
		}
	}
}
