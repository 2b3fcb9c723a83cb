/*
 * Holds a large block of per-instance state for wJQ and exposes part of it through get/set method
 * pairs and through paired subscribe and unsubscribe methods for many delegate types. The getters
 * and setters read and write fields directly, with no validation or locking, and the group
 * dictionaries are handed out by reference rather than copied. Each subscribe or unsubscribe
 * method updates its own handler field with a retry loop built on Interlocked.CompareExchange, so
 * two threads changing the same handler list at the same moment cannot overwrite each other's
 * change. No call order is required, because Delegate.Combine and Delegate.Remove both accept a
 * null current list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Permissions;
using System.Threading;
using BQEF;
using C8S;
using ckU;
using cN3;
using gD5;
using Gm3;
using jIe;
using lrZ;
using LsM;
using lst;
using ojC;
using pXU;
using qmW;
using tCO;
using W2C;

namespace yJE
{
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	[FileIOPermission(SecurityAction.Demand, Unrestricted = true)]
	[RegistryPermission(SecurityAction.Demand, Unrestricted = true)]
	public partial class wJQ
	{
		/// <summary>
		/// Returns the stored dictionary reference itself, so any change a caller makes to it or to
		/// its lists is seen by this instance; since hur accepts null, this can return null after
		/// hur(null).
		/// </summary>
		public Dictionary<string, List<sI7>> Xua()
		{
			return this.groupsByKeyA;
		}

		/// <summary>
		/// Swaps in the caller's dictionary as it is, with no null check and no copy; afterwards
		/// Xua returns this same object, so the caller and this instance share it.
		/// </summary>
		public void hur(Dictionary<string, List<sI7>> value)
		{
			this.groupsByKeyA = value;
		}

		/// <summary>
		/// Gives the same by-reference access as Xua, but for groupsByKeyD.
		/// </summary>
		public Dictionary<string, List<sI7>> eui()
		{
			return this.groupsByKeyD;
		}

		/// <summary>
		/// Replaces groupsByKeyD wholesale; the previous dictionary is not cleared, so anyone still
		/// holding it keeps its contents.
		/// </summary>
		public void mu7(Dictionary<string, List<sI7>> value)
		{
			this.groupsByKeyD = value;
		}

		/// <summary>
		/// sharedCount is static, so this is one number shared by every wJQ instance rather than a
		/// value per object.
		/// </summary>
		public static int MuD()
		{
			return wJQ.sharedCount;
		}

		/// <summary>
		/// Writes the static count with a plain assignment, so a value set through one instance is
		/// seen through all of them; reading with MuD and then writing with bum is two separate
		/// steps, not one atomic update.
		/// </summary>
		public static void bum(int value)
		{
			wJQ.sharedCount = value;
		}

		/// <summary>
		/// countA through countF each have a plain getter and setter pair like this one; none
		/// checks its range, so negative or any other int value is stored unchanged.
		/// </summary>
		public int uuk()
		{
			return this.countA;
		}

		public void nuw(int value)
		{
			this.countA = value;
		}

		public int ruj()
		{
			return this.countB;
		}

		/// <summary>
		/// Stores countB as given; the six pairs are independent, so setting one count never
		/// changes another.
		/// </summary>
		public void FuC(int value)
		{
			this.countB = value;
		}

		public int cuJ()
		{
			return this.countC;
		}

		public void buu(int value)
		{
			this.countC = value;
		}

		public int suv()
		{
			return this.countD;
		}

		public void XuU(int value)
		{
			this.countD = value;
		}

		public int zub()
		{
			return this.countE;
		}

		public void AuM(int value)
		{
			this.countE = value;
		}

		public int JuS()
		{
			return this.countF;
		}

		public void dug(int value)
		{
			this.countF = value;
		}

		/// <summary>
		/// Adds a YEOD handler without a lock: it snapshots the current list, builds a combined
		/// list and installs it only if the field still holds the snapshot. Example: thread A
		/// snapshots [h1] and builds [h1,a]; meanwhile thread B installs [h1,b]; A's exchange fails
		/// and returns [h1,b], and A retries to install [h1,b,a], so neither handler is lost.
		/// </summary>
		public void mUY(YEOD value)
		{
			YEOD eventHandler = this.yeodHandlers;
			YEOD eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				// Delegate.Combine builds a new delegate and leaves the snapshot untouched, which
				// is why a failed exchange can simply retry; combining with a null value returns
				// the snapshot, and combining into a null list returns value itself.
				YEOD value2 = (YEOD)Delegate.Combine(eventHandler2, value);
				// CompareExchange writes value2 only when the field still equals eventHandler2,
				// and it returns whatever the field held before; the loop ends once that returned
				// value equals the snapshot, meaning this write went through.
				eventHandler = Interlocked.CompareExchange<YEOD>(ref this.yeodHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Removes a YEOD handler with the same retry loop as mUY. Delegate.Remove drops only the
		/// last matching occurrence, so for [h1,h2,h1] removing h1 gives [h1,h2]; removing an
		/// absent handler leaves the list unchanged, and removing the only handler leaves the field
		/// null.
		/// </summary>
		public void JUt(YEOD value)
		{
			YEOD eventHandler = this.yeodHandlers;
			YEOD eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				YEOD value2 = (YEOD)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<YEOD>(ref this.yeodHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Subscribes an SEOm handler with the same snapshot, combine and compare-exchange loop as
		/// mUY; only seomHandlers is changed, so the other handler lists are unaffected.
		/// </summary>
		public void uU5(SEOm value)
		{
			SEOm eventHandler = this.seomHandlers;
			SEOm eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				SEOm value2 = (SEOm)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<SEOm>(ref this.seomHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Unsubscribes from seomHandlers; as with JUt, only the last matching entry goes, and the
		/// field becomes null once its final handler is removed.
		/// </summary>
		public void aUc(SEOm value)
		{
			SEOm eventHandler = this.seomHandlers;
			SEOm eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				SEOm value2 = (SEOm)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<SEOm>(ref this.seomHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Lock-free add into ceoiHandlers, repeating the exchange until no other thread has
		/// changed the field between the read and the write.
		/// </summary>
		public void XU6(cEOI value)
		{
			cEOI eventHandler = this.ceoiHandlers;
			cEOI eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				cEOI value2 = (cEOI)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<cEOI>(ref this.ceoiHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Lock-free removal from ceoiHandlers; a mismatch between the returned value and the
		/// snapshot means another thread changed the list first, so Remove runs again on the newer
		/// list.
		/// </summary>
		public void vU1(cEOI value)
		{
			cEOI eventHandler = this.ceoiHandlers;
			cEOI eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				cEOI value2 = (cEOI)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<cEOI>(ref this.ceoiHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Adds an LEOk handler; each retry starts from the value CompareExchange last returned, so
		/// handlers that other threads added in the meantime are kept.
		/// </summary>
		public void pUF(LEOk value)
		{
			LEOk eventHandler = this.leokHandlers;
			LEOk eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				LEOk value2 = (LEOk)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<LEOk>(ref this.leokHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Removes an LEOk handler; passing null makes Remove return the current list, so the same
		/// reference is written back and the loop ends on its first pass unless another thread
		/// intervened.
		/// </summary>
		public void vUA(LEOk value)
		{
			LEOk eventHandler = this.leokHandlers;
			LEOk eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				LEOk value2 = (LEOk)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<LEOk>(ref this.leokHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Adds an mEOw handler into meowHandlers with the compare-and-swap retry loop.
		/// </summary>
		public void yUZ(mEOw value)
		{
			mEOw eventHandler = this.meowHandlers;
			mEOw eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				mEOw value2 = (mEOw)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<mEOw>(ref this.meowHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Removes the last matching mEOw handler from meowHandlers, retrying while other threads
		/// change the field.
		/// </summary>
		public void aUh(mEOw value)
		{
			mEOw eventHandler = this.meowHandlers;
			mEOw eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				mEOw value2 = (mEOw)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<mEOw>(ref this.meowHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Adds a UEOs handler into ueosHandlers with the same lock-free loop.
		/// </summary>
		public void wU4(UEOs value)
		{
			UEOs eventHandler = this.ueosHandlers;
			UEOs eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				UEOs value2 = (UEOs)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<UEOs>(ref this.ueosHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Removes a UEOs handler; a handler added twice must be removed twice before it stops
		/// being in the list.
		/// </summary>
		public void WU8(UEOs value)
		{
			UEOs eventHandler = this.ueosHandlers;
			UEOs eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				UEOs value2 = (UEOs)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<UEOs>(ref this.ueosHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Adds a YEOj handler into yeojHandlers, which is separate from yeodHandlers despite the
		/// similar name.
		/// </summary>
		public void eUp(YEOj value)
		{
			YEOj eventHandler = this.yeojHandlers;
			YEOj eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				YEOj value2 = (YEOj)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<YEOj>(ref this.yeojHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Removes a YEOj handler from yeojHandlers with the retry loop.
		/// </summary>
		public void VU2(YEOj value)
		{
			YEOj eventHandler = this.yeojHandlers;
			YEOj eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				YEOj value2 = (YEOj)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<YEOj>(ref this.yeojHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Adds an EEOC handler into eeocHandlers; the field reads eeocHandlers, unlike
		/// eeoqHandlers used by zUo.
		/// </summary>
		public void KUX(EEOC value)
		{
			EEOC eventHandler = this.eeocHandlers;
			EEOC eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EEOC value2 = (EEOC)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EEOC>(ref this.eeocHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Removes an EEOC handler from eeocHandlers.
		/// </summary>
		public void uUP(EEOC value)
		{
			EEOC eventHandler = this.eeocHandlers;
			EEOC eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				EEOC value2 = (EEOC)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<EEOC>(ref this.eeocHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Adds an eEOq handler into eeoqHandlers with the lock-free loop.
		/// </summary>
		public void zUo(eEOq value)
		{
			eEOq eventHandler = this.eeoqHandlers;
			eEOq eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				eEOq value2 = (eEOq)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<eEOq>(ref this.eeoqHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Removes an eEOq handler from eeoqHandlers.
		/// </summary>
		public void OUa(eEOq value)
		{
			eEOq eventHandler = this.eeoqHandlers;
			eEOq eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				eEOq value2 = (eEOq)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<eEOq>(ref this.eeoqHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Adds a CEOJ handler into ceojHandlers.
		/// </summary>
		public void OUK(CEOJ value)
		{
			CEOJ eventHandler = this.ceojHandlers;
			CEOJ eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				CEOJ value2 = (CEOJ)Delegate.Combine(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<CEOJ>(ref this.ceojHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Removes a CEOJ handler from ceojHandlers.
		/// </summary>
		public void YUi(CEOJ value)
		{
			CEOJ eventHandler = this.ceojHandlers;
			CEOJ eventHandler2;
			do
			{
				eventHandler2 = eventHandler;
				CEOJ value2 = (CEOJ)Delegate.Remove(eventHandler2, value);
				eventHandler = Interlocked.CompareExchange<CEOJ>(ref this.ceojHandlers, value2, eventHandler2);
			}
			while (eventHandler != eventHandler2);
		}

		/// <summary>
		/// Adds a tEOu handler into teouHandlers; the local names differ from the earlier methods
		/// but the loop is the same.
		/// </summary>
		public void uUe(tEOu value)
		{
			tEOu copyUpdateProgress = this.teouHandlers;
			tEOu copyUpdateProgress2;
			do
			{
				copyUpdateProgress2 = copyUpdateProgress;
				tEOu value2 = (tEOu)Delegate.Combine(copyUpdateProgress2, value);
				copyUpdateProgress = Interlocked.CompareExchange<tEOu>(ref this.teouHandlers, value2, copyUpdateProgress2);
			}
			while (copyUpdateProgress != copyUpdateProgress2);
		}

		/// <summary>
		/// Removes a tEOu handler from teouHandlers.
		/// </summary>
		public void EUD(tEOu value)
		{
			tEOu copyUpdateProgress = this.teouHandlers;
			tEOu copyUpdateProgress2;
			do
			{
				copyUpdateProgress2 = copyUpdateProgress;
				tEOu value2 = (tEOu)Delegate.Remove(copyUpdateProgress2, value);
				copyUpdateProgress = Interlocked.CompareExchange<tEOu>(ref this.teouHandlers, value2, copyUpdateProgress2);
			}
			while (copyUpdateProgress != copyUpdateProgress2);
		}

		/// <summary>
		/// Adds an LEOR handler into leorHandlers, which is separate from leokHandlers.
		/// </summary>
		public void cUI(LEOR value)
		{
			LEOR stringUpdateCallback = this.leorHandlers;
			LEOR stringUpdateCallback2;
			do
			{
				stringUpdateCallback2 = stringUpdateCallback;
				LEOR value2 = (LEOR)Delegate.Combine(stringUpdateCallback2, value);
				stringUpdateCallback = Interlocked.CompareExchange<LEOR>(ref this.leorHandlers, value2, stringUpdateCallback2);
			}
			while (stringUpdateCallback != stringUpdateCallback2);
		}

		/// <summary>
		/// Removes an LEOR handler from leorHandlers.
		/// </summary>
		public void oUk(LEOR value)
		{
			LEOR stringUpdateCallback = this.leorHandlers;
			LEOR stringUpdateCallback2;
			do
			{
				stringUpdateCallback2 = stringUpdateCallback;
				LEOR value2 = (LEOR)Delegate.Remove(stringUpdateCallback2, value);
				stringUpdateCallback = Interlocked.CompareExchange<LEOR>(ref this.leorHandlers, value2, stringUpdateCallback2);
			}
			while (stringUpdateCallback != stringUpdateCallback2);
		}

		/// <summary>
		/// Adds an iEOv handler into ieovHandlers.
		/// </summary>
		public void fUs(iEOv value)
		{
			iEOv faultUpdateCallback = this.ieovHandlers;
			iEOv faultUpdateCallback2;
			do
			{
				faultUpdateCallback2 = faultUpdateCallback;
				iEOv value2 = (iEOv)Delegate.Combine(faultUpdateCallback2, value);
				faultUpdateCallback = Interlocked.CompareExchange<iEOv>(ref this.ieovHandlers, value2, faultUpdateCallback2);
			}
			while (faultUpdateCallback != faultUpdateCallback2);
		}

		/// <summary>
		/// Removes an iEOv handler from ieovHandlers.
		/// </summary>
		public void zUj(iEOv value)
		{
			iEOv faultUpdateCallback = this.ieovHandlers;
			iEOv faultUpdateCallback2;
			do
			{
				faultUpdateCallback2 = faultUpdateCallback;
				iEOv value2 = (iEOv)Delegate.Remove(faultUpdateCallback2, value);
				faultUpdateCallback = Interlocked.CompareExchange<iEOv>(ref this.ieovHandlers, value2, faultUpdateCallback2);
			}
			while (faultUpdateCallback != faultUpdateCallback2);
		}

		/// <summary>
		/// Adds a wEOU handler into weouHandlers.
		/// </summary>
		public void VUq(wEOU value)
		{
			wEOU databaseBackUpCallback = this.weouHandlers;
			wEOU databaseBackUpCallback2;
			do
			{
				databaseBackUpCallback2 = databaseBackUpCallback;
				wEOU value2 = (wEOU)Delegate.Combine(databaseBackUpCallback2, value);
				databaseBackUpCallback = Interlocked.CompareExchange<wEOU>(ref this.weouHandlers, value2, databaseBackUpCallback2);
			}
			while (databaseBackUpCallback != databaseBackUpCallback2);
		}

		/// <summary>
		/// Removes a wEOU handler from weouHandlers.
		/// </summary>
		public void tUJ(wEOU value)
		{
			wEOU databaseBackUpCallback = this.weouHandlers;
			wEOU databaseBackUpCallback2;
			do
			{
				databaseBackUpCallback2 = databaseBackUpCallback;
				wEOU value2 = (wEOU)Delegate.Remove(databaseBackUpCallback2, value);
				databaseBackUpCallback = Interlocked.CompareExchange<wEOU>(ref this.weouHandlers, value2, databaseBackUpCallback2);
			}
			while (databaseBackUpCallback != databaseBackUpCallback2);
		}

		/// <summary>
		/// Adds an lEOf handler into leofHandlers.
		/// </summary>
		public void uUR(lEOf value)
		{
			lEOf databaseFillCallback = this.leofHandlers;
			lEOf databaseFillCallback2;
			do
			{
				databaseFillCallback2 = databaseFillCallback;
				lEOf value2 = (lEOf)Delegate.Combine(databaseFillCallback2, value);
				databaseFillCallback = Interlocked.CompareExchange<lEOf>(ref this.leofHandlers, value2, databaseFillCallback2);
			}
			while (databaseFillCallback != databaseFillCallback2);
		}

		/// <summary>
		/// Removes an lEOf handler from leofHandlers.
		/// </summary>
		public void zUv(lEOf value)
		{
			lEOf databaseFillCallback = this.leofHandlers;
			lEOf databaseFillCallback2;
			do
			{
				databaseFillCallback2 = databaseFillCallback;
				lEOf value2 = (lEOf)Delegate.Remove(databaseFillCallback2, value);
				databaseFillCallback = Interlocked.CompareExchange<lEOf>(ref this.leofHandlers, value2, databaseFillCallback2);
			}
			while (databaseFillCallback != databaseFillCallback2);
		}

		/// <summary>
		/// Adds a bEOb handler into beobHandlers.
		/// </summary>
		public void jUf(bEOb value)
		{
			bEOb listFillCallback = this.beobHandlers;
			bEOb listFillCallback2;
			do
			{
				listFillCallback2 = listFillCallback;
				bEOb value2 = (bEOb)Delegate.Combine(listFillCallback2, value);
				listFillCallback = Interlocked.CompareExchange<bEOb>(ref this.beobHandlers, value2, listFillCallback2);
			}
			while (listFillCallback != listFillCallback2);
		}

		/// <summary>
		/// Removes a bEOb handler from beobHandlers.
		/// </summary>
		public void yUb(bEOb value)
		{
			bEOb listFillCallback = this.beobHandlers;
			bEOb listFillCallback2;
			do
			{
				listFillCallback2 = listFillCallback;
				bEOb value2 = (bEOb)Delegate.Remove(listFillCallback2, value);
				listFillCallback = Interlocked.CompareExchange<bEOb>(ref this.beobHandlers, value2, listFillCallback2);
			}
			while (listFillCallback != listFillCallback2);
		}

		/// <summary>
		/// Adds a cEOM handler into ceomHandlers with the same compare-and-swap loop; this field
		/// differs from ceoiHandlers only in its last letter.
		/// </summary>
		public void VUW(cEOM value)
		{
			cEOM scanUpdateCallback = this.ceomHandlers;
			cEOM scanUpdateCallback2;
			do
			{
				scanUpdateCallback2 = scanUpdateCallback;
				cEOM value2 = (cEOM)Delegate.Combine(scanUpdateCallback2, value);
				scanUpdateCallback = Interlocked.CompareExchange<cEOM>(ref this.ceomHandlers, value2, scanUpdateCallback2);
			}
			while (scanUpdateCallback != scanUpdateCallback2);
		}

		/// <summary>
		/// Helper objects of assorted types; none of the methods above reads or writes them.
		/// </summary>
		private KsY ksyHelper;
		private mXv mxvHelper;
		private Q8W q8wHelper;
		private VN8 vn8Helper;
		private FrG frgHelper;
		private y2j y2jHelper;
		private jm8 jm8Helper;
		private OC1 oc1Helper;
		private zDl zdlHelper;
		private qQEO qqeoHelper;
		/// <summary>
		/// Collections of tsf over ulong or string, held through the ICollection interface, so any
		/// collection implementation can be assigned to them.
		/// </summary>
		private ICollection<tsf<ulong>> ulongItemsA;
		private ICollection<tsf<ulong>> ulongItemsB;
		private ICollection<tsf<ulong>> ulongItemsC;
		private ICollection<tsf<ulong>> ulongItemsD;
		private ICollection<tsf<string>> stringItemsA;
		private ICollection<tsf<string>> stringItemsB;
		private ICollection<tsf<string>> stringItemsC;
		private List<sI7> items;
		private List<pkv> pkvItems;
		private List<ulong> ulongListA;
		private List<ulong> ulongListB;
		private List<string> stringList;
		/// <summary>
		/// Four dictionaries keyed by ulong and four keyed by string, each mapping to a list of
		/// sI7; groupsByKeyA and groupsByKeyD are the ones exposed by the accessors above.
		/// </summary>
		private Dictionary<ulong, List<sI7>> groupsByNumberA;
		private Dictionary<ulong, List<sI7>> groupsByNumberB;
		private Dictionary<ulong, List<sI7>> groupsByNumberC;
		private Dictionary<ulong, List<sI7>> groupsByNumberD;
		private Dictionary<string, List<sI7>> groupsByKeyA;
		private Dictionary<string, List<sI7>> groupsByKeyB;
		private Dictionary<string, List<sI7>> groupsByKeyC;
		private Dictionary<string, List<sI7>> groupsByKeyD;
		/// <summary>
		/// Backing field for MuD and bum; because it is static, every instance shares it.
		/// </summary>
		private static int sharedCount;
		/// <summary>
		/// Backing fields for the six instance count accessors, uuk through dug.
		/// </summary>
		private int countA;
		private int countB;
		private int countC;
		private int countD;
		private int countE;
		private int countF;
		private string textValue;
		/// <summary>
		/// DebuggerBrowsable Never hides this handler field from debugger variable windows; the
		/// handler fields below carry the same attribute.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private YEOD yeodHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SEOm seomHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private cEOI ceoiHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private LEOk leokHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private mEOw meowHandlers;
		private ljj collectionA;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private UEOs ueosHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private YEOj yeojHandlers;
		private ljj collectionB;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EEOC eeocHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private eEOq eeoqHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private CEOJ ceojHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private tEOu teouHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private LEOR leorHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private iEOv ieovHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private wEOU weouHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private lEOf leofHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bEOb beobHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private cEOM ceomHandlers;
		/// <summary>
		/// None of the methods above updates the handler fields from this one onward.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private hEOW heowHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private VEOS veosHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private VEOg veogHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private dEO0 deo0Handlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private vEOT veotHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private gEOx geoxHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private jEOz jeozHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private nEFV nefvHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private tEFQ tefqHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private SEFE sefeHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private iEFd iefdHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private DEFH defhHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private AEFy aefyHandlers;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private KEF9 kef9Handlers;
		/// <summary>
		/// A public static flag, shared by every instance and writable by any caller directly.
		/// </summary>
		public static bool UbJ;
		/// <summary>
		/// A public field holding a GmM.eScanType value, read and written directly by callers with
		/// no accessor.
		/// </summary>
		public GmM.eScanType vbu;
		/// <summary>
		/// Private flags and strings with no accessor above; the bool fields default to false and
		/// the string fields to null unless they are assigned.
		/// </summary>
		private bool flagA;
		private bool flagB;
		private bool flagC;
		private bool flagD;
		private bool flagE;
		private bool flagF;
		private bool flagG;
		private string textA;
		private string textB;
		private bool flagH;
		private bool flagI;
		private string textC;
		private bool flagJ;
		private bool flagK;
		private bool flagL;
		private bool flagM;
		private bool flagN;
		private bool flagO;
		private bool flagP;
		private bool flagQ;
		private bool flagR;
		private bool flagS;
		private bool flagT;
		private bool flagU;
		private bool flagV;
		private bool flagW;
		private string textD;
		private string textE;
		private string textF;
		private string textG;
		private string textH;
		private string textI;
		private string textJ;
		private string textK;
		private bool flagX;
		private bool flagY;
		private bool flagZ;
		private string textL;
		private bool extraFlag;
		/// <summary>
		/// Holds a GmM.eCurrentAction value for this instance.
		/// </summary>
		private GmM.eCurrentAction currentAction;
		private string[] pathsA;
		private List<string> namesA;
		private List<string> namesB;
		private List<string> namesC;
		private string[] pathsB;
		private string[] pathsC;
		private List<string> namesD;
		private List<string> namesE;
		private List<string> namesF;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool autoFlag;
		/// <summary>
		/// A public dictionary from string to fEFY; callers can replace it or change its contents
		/// directly.
		/// </summary>
		public Dictionary<string, fEFY> cMe;
		public bool kMD;
	}
}
