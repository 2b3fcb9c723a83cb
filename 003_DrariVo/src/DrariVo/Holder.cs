/*
 * Mutable holders for one, two or three values, where each larger arity derives from the smaller
 * one, so a Holder<T1, T2, T3> can be passed wherever a Holder<T1, T2> or Holder<T1> is expected.
 * The static Holder class's Create overloads infer the type arguments from the values passed.
 */
using System.Windows.Forms;
using System.Linq.Expressions;

namespace DrariVo
{
	public class Holder<T1>
	{
		private T1 _item1;

		public Holder(T1 item1)
		{
			Item1 = item1;
		}

		public T1 Item1
		{
			get { return _item1; }
			set { _item1 = value; }
		}
	}

	public class Holder<T1, T2> : Holder<T1>
	{
		private T2 _item2;

		/// <summary>
		/// The base constructor sets Item1 before Item2 is assigned, so the chain fills items in
		/// order from first to last.
		/// </summary>
		public Holder(T1 item1, T2 item2) : base(item1)
		{
			Item2 = item2;
		}

		public T2 Item2
		{
			get { return _item2; }
			set { _item2 = value; }
		}
	}

	public class Holder<T1, T2, T3> : Holder<T1, T2>
	{
		private T3 _item3;

		public Holder(T1 item1, T2 item2, T3 item3) : base(item1, item2)
		{
			Item3 = item3;
		}

		public T3 Item3
		{
			get { return _item3; }
			set { _item3 = value; }
		}
	}

	public static class Holder
	{
		public static Holder<T1> Create<T1>(T1 item1)
		{
			Holder<T1> holder = new Holder<T1>(item1);
			return holder;
		}

		public static Holder<T1, T2> Create<T1, T2>(T1 item1, T2 item2)
		{
			Holder<T1, T2> holder = new Holder<T1, T2>(item1, item2);
			return holder;
		}

		public static Holder<T1, T2, T3> Create<T1, T2, T3>(T1 item1, T2 item2, T3 item3)
		{
			Holder<T1, T2, T3> holder = new Holder<T1, T2, T3>(item1, item2, item3);
			return holder;
		}
	}
}
