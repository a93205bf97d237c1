/*
 * Observer contract whose implementers refresh when Update is called, with no arguments passed.
 */
using System;

namespace RSSReader {
	public interface IObserver {
		void Update();
	}
}
