// Stands in for the drawing toolkit's page parameter list (Teigha.GraphicsSystem.PageParamsCollection).
using System.Collections;
using System.Collections.Generic;

namespace Teigha.GraphicsSystem
{
	public class PageParamsCollection : IEnumerable
	{
		readonly List<PageParams> pages = new List<PageParams>();

		public void Add(PageParams page)
		{
			pages.Add(page);
		}

		public IEnumerator GetEnumerator()
		{
			return pages.GetEnumerator();
		}
	}
}
