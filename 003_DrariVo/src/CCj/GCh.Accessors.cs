/*
 * Exposes the state of a partial GCh class through a ScanType property and paired getter and
 * setter methods over private boolean, string, list and array fields. It also provides add and
 * remove methods for a set of delegate fields, each updated through a compare-and-swap loop
 * instead of a lock. Most accessors read or write their field directly. Two getter and setter
 * pairs forward to the objects WqH and Gq2, and one pair goes to Rr9.H4t. The setters zhC and kjL
 * also push the new value to three other objects, and mhT fills in a default from Rr9 when its
 * field is empty.
 */
using Srg;
using System.Threading;
using System.Collections.Generic;
using System;

namespace CCj
{
	public partial class GCh
	{
		/// <summary>
		/// Plain wrapper over HAn with no validation, so any enum value, including one not defined
		/// by eScanType, is stored as given.
		/// </summary>
		public EUU.rUw.eScanType ScanType
		{
			get { return this.HAn; }
			set { this.HAn = value; }
		}

		public bool ojq()
		{
			return SOZ;
		}
		public void AjA(bool value)
		{
			SOZ = value;
		}

		/// <summary>
		/// Adds handler to the WAy invocation list without a lock. It reads the current list,
		/// builds a combined copy with Delegate.Combine, and publishes it only if WAy still holds
		/// the list it read. If another thread replaced WAy in between, the loop retries on the
		/// newer list, so a concurrent add or remove is not overwritten. Adding the same handler
		/// twice puts it in the list twice, and a null handler leaves the list unchanged.
		/// </summary>
		public void dbo(GCh.PlsZ handler)
		{
			GCh.PlsZ plsZ = this.WAy;
			GCh.PlsZ plsZ2;
			do
			{
				plsZ2 = plsZ;
				GCh.PlsZ plsZ3 = (GCh.PlsZ)Delegate.Combine(plsZ2, handler);
				// CompareExchange returns what WAy held before the call. That equals plsZ2 only if
				// the swap took place. The loop tests this by reference through the object casts,
				// because delegate == compares invocation lists by value.
				plsZ = Interlocked.CompareExchange<GCh.PlsZ>(ref this.WAy, plsZ3, plsZ2);
			}
			while ((object)plsZ != (object)plsZ2);
		}

		/// <summary>
		/// Mirror of dbo using Delegate.Remove, which drops the last occurrence of handler. If
		/// handler is absent, the same reference is written back and the loop ends. Removing the
		/// only handler leaves WAy null.
		/// </summary>
		public void rbJ(GCh.PlsZ handler)
		{
			GCh.PlsZ plsZ = this.WAy;
			GCh.PlsZ plsZ2;
			do
			{
				plsZ2 = plsZ;
				GCh.PlsZ plsZ3 = (GCh.PlsZ)Delegate.Remove(plsZ2, handler);
				plsZ = Interlocked.CompareExchange<GCh.PlsZ>(ref this.WAy, plsZ3, plsZ2);
			}
			while ((object)plsZ != (object)plsZ2);
		}

		/// <summary>
		/// Same compare-and-swap combine as dbo, applied to SAf; Abd undoes it.
		/// </summary>
		public void ubY(GCh.UlsF handler)
		{
			GCh.UlsF ulsF = this.SAf;
			GCh.UlsF ulsF2;
			do
			{
				ulsF2 = ulsF;
				GCh.UlsF ulsF3 = (GCh.UlsF)Delegate.Combine(ulsF2, handler);
				ulsF = Interlocked.CompareExchange<GCh.UlsF>(ref this.SAf, ulsF3, ulsF2);
			}
			while ((object)ulsF != (object)ulsF2);
		}

		public void Abd(GCh.UlsF handler)
		{
			GCh.UlsF ulsF = this.SAf;
			GCh.UlsF ulsF2;
			do
			{
				ulsF2 = ulsF;
				GCh.UlsF ulsF3 = (GCh.UlsF)Delegate.Remove(ulsF2, handler);
				ulsF = Interlocked.CompareExchange<GCh.UlsF>(ref this.SAf, ulsF3, ulsF2);
			}
			while ((object)ulsF != (object)ulsF2);
		}

		/// <summary>
		/// Same compare-and-swap combine as dbo, applied to IA1; Obb is the matching removal.
		/// </summary>
		public void Cbj(GCh.UlsM handler)
		{
			GCh.UlsM ulsM = this.IA1;
			GCh.UlsM ulsM2;
			do
			{
				ulsM2 = ulsM;
				GCh.UlsM ulsM3 = (GCh.UlsM)Delegate.Combine(ulsM2, handler);
				ulsM = Interlocked.CompareExchange<GCh.UlsM>(ref this.IA1, ulsM3, ulsM2);
			}
			while ((object)ulsM != (object)ulsM2);
		}

		public void Obb(GCh.UlsM handler)
		{
			GCh.UlsM ulsM = this.IA1;
			GCh.UlsM ulsM2;
			do
			{
				ulsM2 = ulsM;
				GCh.UlsM ulsM3 = (GCh.UlsM)Delegate.Remove(ulsM2, handler);
				ulsM = Interlocked.CompareExchange<GCh.UlsM>(ref this.IA1, ulsM3, ulsM2);
			}
			while ((object)ulsM != (object)ulsM2);
		}

		/// <summary>
		/// Same pattern for jAZ, with XbO as the removal.
		/// </summary>
		public void PbA(GCh.Rlsc handler)
		{
			GCh.Rlsc rlsc = this.jAZ;
			GCh.Rlsc rlsc2;
			do
			{
				rlsc2 = rlsc;
				GCh.Rlsc rlsc3 = (GCh.Rlsc)Delegate.Combine(rlsc2, handler);
				rlsc = Interlocked.CompareExchange<GCh.Rlsc>(ref this.jAZ, rlsc3, rlsc2);
			}
			while ((object)rlsc != (object)rlsc2);
		}

		public void XbO(GCh.Rlsc handler)
		{
			GCh.Rlsc rlsc = this.jAZ;
			GCh.Rlsc rlsc2;
			do
			{
				rlsc2 = rlsc;
				GCh.Rlsc rlsc3 = (GCh.Rlsc)Delegate.Remove(rlsc2, handler);
				rlsc = Interlocked.CompareExchange<GCh.Rlsc>(ref this.jAZ, rlsc3, rlsc2);
			}
			while ((object)rlsc != (object)rlsc2);
		}

		/// <summary>
		/// Same pattern for HAF, with ObT as the removal.
		/// </summary>
		public void obt(GCh.yls9 handler)
		{
			GCh.yls9 yls = this.HAF;
			GCh.yls9 yls2;
			do
			{
				yls2 = yls;
				GCh.yls9 yls3 = (GCh.yls9)Delegate.Combine(yls2, handler);
				yls = Interlocked.CompareExchange<GCh.yls9>(ref this.HAF, yls3, yls2);
			}
			while ((object)yls != (object)yls2);
		}

		public void ObT(GCh.yls9 handler)
		{
			GCh.yls9 yls = this.HAF;
			GCh.yls9 yls2;
			do
			{
				yls2 = yls;
				GCh.yls9 yls3 = (GCh.yls9)Delegate.Remove(yls2, handler);
				yls = Interlocked.CompareExchange<GCh.yls9>(ref this.HAF, yls3, yls2);
			}
			while ((object)yls != (object)yls2);
		}

		/// <summary>
		/// Same pattern for qAM, with Eqa as the removal.
		/// </summary>
		public void cq6(GCh.zlsg handler)
		{
			GCh.zlsg zlsg = this.qAM;
			GCh.zlsg zlsg2;
			do
			{
				zlsg2 = zlsg;
				GCh.zlsg zlsg3 = (GCh.zlsg)Delegate.Combine(zlsg2, handler);
				zlsg = Interlocked.CompareExchange<GCh.zlsg>(ref this.qAM, zlsg3, zlsg2);
			}
			while ((object)zlsg != (object)zlsg2);
		}

		public void Eqa(GCh.zlsg handler)
		{
			GCh.zlsg zlsg = this.qAM;
			GCh.zlsg zlsg2;
			do
			{
				zlsg2 = zlsg;
				GCh.zlsg zlsg3 = (GCh.zlsg)Delegate.Remove(zlsg2, handler);
				zlsg = Interlocked.CompareExchange<GCh.zlsg>(ref this.qAM, zlsg3, zlsg2);
			}
			while ((object)zlsg != (object)zlsg2);
		}

		/// <summary>
		/// Same pattern for TAc, with PqW as the removal.
		/// </summary>
		public void zqR(GCh.Cls5 handler)
		{
			GCh.Cls5 cls = this.TAc;
			GCh.Cls5 cls2;
			do
			{
				cls2 = cls;
				GCh.Cls5 cls3 = (GCh.Cls5)Delegate.Combine(cls2, handler);
				cls = Interlocked.CompareExchange<GCh.Cls5>(ref this.TAc, cls3, cls2);
			}
			while ((object)cls != (object)cls2);
		}

		public void PqW(GCh.Cls5 handler)
		{
			GCh.Cls5 cls = this.TAc;
			GCh.Cls5 cls2;
			do
			{
				cls2 = cls;
				GCh.Cls5 cls3 = (GCh.Cls5)Delegate.Remove(cls2, handler);
				cls = Interlocked.CompareExchange<GCh.Cls5>(ref this.TAc, cls3, cls2);
			}
			while ((object)cls != (object)cls2);
		}

		/// <summary>
		/// Same pattern for PA9, with iq8 as the removal.
		/// </summary>
		public void bqp(GCh.Clsu handler)
		{
			GCh.Clsu clsu = this.PA9;
			GCh.Clsu clsu2;
			do
			{
				clsu2 = clsu;
				GCh.Clsu clsu3 = (GCh.Clsu)Delegate.Combine(clsu2, handler);
				clsu = Interlocked.CompareExchange<GCh.Clsu>(ref this.PA9, clsu3, clsu2);
			}
			while ((object)clsu != (object)clsu2);
		}

		public void iq8(GCh.Clsu handler)
		{
			GCh.Clsu clsu = this.PA9;
			GCh.Clsu clsu2;
			do
			{
				clsu2 = clsu;
				GCh.Clsu clsu3 = (GCh.Clsu)Delegate.Remove(clsu2, handler);
				clsu = Interlocked.CompareExchange<GCh.Clsu>(ref this.PA9, clsu3, clsu2);
			}
			while ((object)clsu != (object)clsu2);
		}

		/// <summary>
		/// Same pattern for UAg, with Wqm as the removal.
		/// </summary>
		public void WqI(GCh.Tls2 handler)
		{
			GCh.Tls2 tls = this.UAg;
			GCh.Tls2 tls2;
			do
			{
				tls2 = tls;
				GCh.Tls2 tls3 = (GCh.Tls2)Delegate.Combine(tls2, handler);
				tls = Interlocked.CompareExchange<GCh.Tls2>(ref this.UAg, tls3, tls2);
			}
			while ((object)tls != (object)tls2);
		}

		public void Wqm(GCh.Tls2 handler)
		{
			GCh.Tls2 tls = this.UAg;
			GCh.Tls2 tls2;
			do
			{
				tls2 = tls;
				GCh.Tls2 tls3 = (GCh.Tls2)Delegate.Remove(tls2, handler);
				tls = Interlocked.CompareExchange<GCh.Tls2>(ref this.UAg, tls3, tls2);
			}
			while ((object)tls != (object)tls2);
		}

		/// <summary>
		/// Same pattern for nA5, with BqS as the removal.
		/// </summary>
		public void Vqk(GCh.rlsH handler)
		{
			GCh.rlsH rlsH = this.nA5;
			GCh.rlsH rlsH2;
			do
			{
				rlsH2 = rlsH;
				GCh.rlsH rlsH3 = (GCh.rlsH)Delegate.Combine(rlsH2, handler);
				rlsH = Interlocked.CompareExchange<GCh.rlsH>(ref this.nA5, rlsH3, rlsH2);
			}
			while ((object)rlsH != (object)rlsH2);
		}

		public void BqS(GCh.rlsH handler)
		{
			GCh.rlsH rlsH = this.nA5;
			GCh.rlsH rlsH2;
			do
			{
				rlsH2 = rlsH;
				GCh.rlsH rlsH3 = (GCh.rlsH)Delegate.Remove(rlsH2, handler);
				rlsH = Interlocked.CompareExchange<GCh.rlsH>(ref this.nA5, rlsH3, rlsH2);
			}
			while ((object)rlsH != (object)rlsH2);
		}

		/// <summary>
		/// Same pattern for NAu, with OqP as the removal.
		/// </summary>
		public void vqi(GCh.JlsL handler)
		{
			GCh.JlsL jlsL = this.NAu;
			GCh.JlsL jlsL2;
			do
			{
				jlsL2 = jlsL;
				GCh.JlsL jlsL3 = (GCh.JlsL)Delegate.Combine(jlsL2, handler);
				jlsL = Interlocked.CompareExchange<GCh.JlsL>(ref this.NAu, jlsL3, jlsL2);
			}
			while ((object)jlsL != (object)jlsL2);
		}

		public void OqP(GCh.JlsL handler)
		{
			GCh.JlsL jlsL = this.NAu;
			GCh.JlsL jlsL2;
			do
			{
				jlsL2 = jlsL;
				GCh.JlsL jlsL3 = (GCh.JlsL)Delegate.Remove(jlsL2, handler);
				jlsL = Interlocked.CompareExchange<GCh.JlsL>(ref this.NAu, jlsL3, jlsL2);
			}
			while ((object)jlsL != (object)jlsL2);
		}

		/// <summary>
		/// Same pattern for EA2, with xqx as the removal.
		/// </summary>
		public void kqr(GCh.Xls7 handler)
		{
			GCh.Xls7 xls = this.EA2;
			GCh.Xls7 xls2;
			do
			{
				xls2 = xls;
				GCh.Xls7 xls3 = (GCh.Xls7)Delegate.Combine(xls2, handler);
				xls = Interlocked.CompareExchange<GCh.Xls7>(ref this.EA2, xls3, xls2);
			}
			while ((object)xls != (object)xls2);
		}

		public void xqx(GCh.Xls7 handler)
		{
			GCh.Xls7 xls = this.EA2;
			GCh.Xls7 xls2;
			do
			{
				xls2 = xls;
				GCh.Xls7 xls3 = (GCh.Xls7)Delegate.Remove(xls2, handler);
				xls = Interlocked.CompareExchange<GCh.Xls7>(ref this.EA2, xls3, xls2);
			}
			while ((object)xls != (object)xls2);
		}

		/// <summary>
		/// Same pattern for lAH, with Yqy as the removal.
		/// </summary>
		public void Pq4(GCh.Clsn handler)
		{
			GCh.Clsn clsn = this.lAH;
			GCh.Clsn clsn2;
			do
			{
				clsn2 = clsn;
				GCh.Clsn clsn3 = (GCh.Clsn)Delegate.Combine(clsn2, handler);
				clsn = Interlocked.CompareExchange<GCh.Clsn>(ref this.lAH, clsn3, clsn2);
			}
			while ((object)clsn != (object)clsn2);
		}

		public void Yqy(GCh.Clsn handler)
		{
			GCh.Clsn clsn = this.lAH;
			GCh.Clsn clsn2;
			do
			{
				clsn2 = clsn;
				GCh.Clsn clsn3 = (GCh.Clsn)Delegate.Remove(clsn2, handler);
				clsn = Interlocked.CompareExchange<GCh.Clsn>(ref this.lAH, clsn3, clsn2);
			}
			while ((object)clsn != (object)clsn2);
		}

		/// <summary>
		/// Same pattern for sAL, with WqZ as the removal.
		/// </summary>
		public void Tq1(GCh.Xlss handler)
		{
			GCh.Xlss xlss = this.sAL;
			GCh.Xlss xlss2;
			do
			{
				xlss2 = xlss;
				GCh.Xlss xlss3 = (GCh.Xlss)Delegate.Combine(xlss2, handler);
				xlss = Interlocked.CompareExchange<GCh.Xlss>(ref this.sAL, xlss3, xlss2);
			}
			while ((object)xlss != (object)xlss2);
		}

		public void WqZ(GCh.Xlss handler)
		{
			GCh.Xlss xlss = this.sAL;
			GCh.Xlss xlss2;
			do
			{
				xlss2 = xlss;
				GCh.Xlss xlss3 = (GCh.Xlss)Delegate.Remove(xlss2, handler);
				xlss = Interlocked.CompareExchange<GCh.Xlss>(ref this.sAL, xlss3, xlss2);
			}
			while ((object)xlss != (object)xlss2);
		}
		public bool ih6()
		{
			return this.qAs;
		}
		public void rha(bool value)
		{
			this.qAs = value;
		}

		/// <summary>
		/// Returns the stored list reference itself, not a copy, so a caller that adds to or clears
		/// it changes this object's state. The same holds for Wdd and Jdb.
		/// </summary>
		public List<string> TdJ()
		{
			return this.SOr;
		}
		/// <summary>
		/// Stores the caller's list reference as given, null included, so later changes the caller
		/// makes to that list show up through TdJ.
		/// </summary>
		public void vdC(List<string> value)
		{
			this.SOr = value;
		}

		public List<string> Wdd()
		{
			return this.JOx;
		}
		public void qdh(List<string> value)
		{
			this.JOx = value;
		}

		public List<string> Jdb()
		{
			return this.vO1;
		}
		public void Edq(List<string> value)
		{
			this.vO1 = value;
		}

		/// <summary>
		/// Hands out the array itself, so writes to its elements change what EdO returns later. mdV
		/// likewise keeps the caller's array without copying it.
		/// </summary>
		public string[] EdO()
		{
			return this.TOP;
		}
		public void mdV(string[] value)
		{
			this.TOP = value;
		}

		public bool AhR()
		{
			return this.gAQ;
		}
		public void ghW(bool value)
		{
			this.gAQ = value;
		}

		public bool ahp()
		{
			return this.mA3;
		}
		public void Ch8(bool value)
		{
			this.mA3 = value;
		}

		public bool IhI()
		{
			return this.TAw;
		}
		public void Lhm(bool value)
		{
			this.TAw = value;
		}

		public bool nhk()
		{
			return this.wAU;
		}
		public void phS(bool value)
		{
			this.wAU = value;
		}

		public bool zhi()
		{
			return this.lAN;
		}
		public void ChP(bool value)
		{
			this.lAN = value;
		}

		public bool Chr()
		{
			return this.vAX;
		}
		public void chx(bool value)
		{
			this.vAX = value;
		}

		public bool xh4()
		{
			return this.OAY;
		}
		public void fhy(bool value)
		{
			this.OAY = value;
		}

		public bool Lh1()
		{
			return this.gAd;
		}
		public void nhZ(bool value)
		{
			this.gAd = value;
		}

		public bool ghM()
		{
			return this.JAh;
		}
		public void xhc(bool value)
		{
			this.JAh = value;
		}

		public bool Ehg()
		{
			return this.YAb;
		}
		public void Sh5(bool value)
		{
			this.YAb = value;
		}

		public string Jh2()
		{
			return this.GOK;
		}
		public void ShH(string value)
		{
			this.GOK = value;
		}

		public string Ih7()
		{
			return this.kO8;
		}
		public void chn(string value)
		{
			this.kO8 = value;
		}

		public string ThQ()
		{
			return this.gOW;
		}
		public void zh3(string value)
		{
			this.gOW = value;
		}

		public string lhU()
		{
			return this.gOp;
		}
		public void MhN(string value)
		{
			this.gOp = value;
		}

		public bool Phv()
		{
			return this.iAj;
		}
		public void MhE(bool value)
		{
			this.iAj = value;
		}

		public bool vhJ()
		{
			return this.BAA;
		}
		/// <summary>
		/// Passes value to Dq7 before BAA is updated, so a call back into vhJ from inside Dq7.NaKH
		/// still returns the old value. It then passes the value to xq5 and Yqg after BAA is
		/// updated.
		/// </summary>
		public void zhC(bool value)
		{
			this.Dq7.NaKH(value);
			this.BAA = value;
			this.xq5.g7I(value);
			this.Yqg.e2y(value);
		}

		/// <summary>
		/// Has no backing field here. The value lives in WqH, so ahd and ghh reflect whatever
		/// WqH.TJY and oJd do.
		/// </summary>
		public bool ahd()
		{
			return this.WqH.TJY();
		}
		public void ghh(bool value)
		{
			this.WqH.oJd(value);
		}
		/// <summary>
		/// Like ahd, this pair is backed by Gq2 rather than by a field of this class.
		/// </summary>
		public bool Qhb()
		{
			return this.Gq2.SUe();
		}
		public void yhq(bool value)
		{
			this.Gq2.IUr(value);
		}

		public bool VhO()
		{
			return this.zAq;
		}
		public void hhV(bool value)
		{
			this.zAq = value;
		}

		/// <summary>
		/// Replaces a null or empty BAE with Rr9.WBH and stores it. Later reads keep that copy even
		/// if Rr9.WBH changes. Setting null or "" through xhz makes the next read fall back to
		/// Rr9.WBH again.
		/// </summary>
		public string mhT()
		{
			if (string.IsNullOrEmpty(this.BAE))
			{
				this.BAE = Rr9.WBH;
			}
			return this.BAE;
		}
		public void xhz(string value)
		{
			this.BAE = value;
		}

		public string vja()
		{
			return this.fAv;
		}
		public void Fjl(string value)
		{
			this.fAv = value;
		}

		/// <summary>
		/// Reads and writes Rr9.H4t rather than a field of this object. A change made through Ujs
		/// is therefore seen by any other code that reads Rr9.H4t, and vice versa.
		/// </summary>
		public EUU.rUw.eLoadConfiguration Hjn()
		{
			return Rr9.H4t;
		}
		public void Ujs(EUU.rUw.eLoadConfiguration value)
		{
			Rr9.H4t = value;
		}

		public bool wjW()
		{
			return this.HAo;
		}
		public void FjK(bool value)
		{
			this.HAo = value;
		}

		public bool lj8()
		{
			return this.oAJ;
		}
		public void LjD(bool value)
		{
			this.oAJ = value;
		}

		public bool Aj3()
		{
			return this.xAV;
		}
		public void bjw(bool value)
		{
			this.xAV = value;
		}

		public bool hjN()
		{
			return this.nAt;
		}
		public void UjX(bool value)
		{
			this.nAt = value;
		}

		public bool vjE()
		{
			return this.jO6;
		}
		public void Qjo(bool value)
		{
			this.jO6 = value;
		}

		public bool qjC()
		{
			return this.YOa;
		}
		public void BjY(bool value)
		{
			this.YOa = value;
		}

		public string Pjm()
		{
			return this.HAC;
		}
		public void pj0(string value)
		{
			this.HAC = value;
		}

		public string jjS()
		{
			return this.gOI;
		}
		public void zjG(string value)
		{
			this.gOI = value;
		}

		public string FjP()
		{
			return this.wOD;
		}
		public void zje(string value)
		{
			this.wOD = value;
		}

		public bool wjx()
		{
			return this.mOm;
		}
		public void cjB(bool value)
		{
			this.mOm = value;
		}

		public bool Mjy()
		{
			return this.KO0;
		}
		public void Kjf(bool value)
		{
			this.KO0 = value;
		}

		public bool tjZ()
		{
			return this.yOk;
		}
		public void ujF(bool value)
		{
			this.yOk = value;
		}

		public string bjc()
		{
			return this.qOS;
		}
		public void Lj9(string value)
		{
			this.qOS = value;
		}

		public bool Njh()
		{
			return this.pOG;
		}
		public void ujj(bool value)
		{
			this.pOG = value;
		}

		/// <summary>
		/// Plain field accessors; no transition between eCurrentAction values is checked.
		/// </summary>
		public EUU.rUw.eCurrentAction Bj5()
		{
			return this.nOi;
		}
		public void zju(EUU.rUw.eCurrentAction value)
		{
			this.nOi = value;
		}

		public bool IjH()
		{
			return this.oAO;
		}
		/// <summary>
		/// Follows the same order as zhC. Dq7.JaKn receives value before oAO changes, so IjH still
		/// returns the old value during that call. WqH.XJ7 and Gq2.YU4 are called after oAO is
		/// updated.
		/// </summary>
		public void kjL(bool value)
		{
			this.Dq7.JaKn(value);
			this.oAO = value;
			this.WqH.XJ7(value);
			this.Gq2.YU4(value);
		}
	}
}
