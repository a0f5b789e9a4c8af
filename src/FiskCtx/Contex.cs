/*
 * Maps six tables of a database schema named main onto entity classes for DbLinq, whose mapping
 * attributes tie each property to a column, its storage field, its declared type and its key
 * flags. Column setters share one pattern: nothing happens when the new value equals the old one,
 * otherwise a partial Changing hook runs, PropertyChanging is raised, the field is stored,
 * PropertyChanged is raised with the property name and a partial Changed hook runs. PorezNaziv and
 * PorezPrimjena are linked through TipPoreza. The parent holds EntitySets whose attach and detach
 * callbacks set each child's back-reference, and the child's reference setter keeps its copied key
 * in step; RacPor rows hang off the same key.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Data.Linq.Mapping;
using DbLinq.Data.Linq;
using DbLinq.Vendor;

namespace FiskCtx
{
	[Table(Name="main.CertInst")]
	public partial class CertInst : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance serves every PropertyChanging raise in this class, so no object is
		/// allocated per change; it names no property, so a listener learns only that the entity is
		/// about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

		private int _instaliran;
		
		private int _okolina;

		public CertInst()
		{
			// OnCreated is a partial hook; if no part of the class gives it a body the call is
			// dropped, and construction leaves both fields at 0 until they are set or loaded.
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the backing field, which the mapping can read and write directly without
		/// going through this setter.
		/// </summary>
		[Column(Storage="_instaliran", Name="Instaliran", DbType="INTEGER", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public int Instaliran
		{
			get
			{
				return this._instaliran;
			}
			set
			{
				// The inequality guard makes repeated assignment silent: setting Instaliran to 1
				// twice raises one PropertyChanging and one PropertyChanged, both on the first
				// assignment only.
				if ((this._instaliran != value)) 
				{
					// Order matters for listeners: the Changing hook and PropertyChanging still
					// see the old value in the field, while PropertyChanged and the Changed hook
					// see the new one.
					this.OnInstaliranChanging(value);
					this.SendPropertyChanging();
					this._instaliran = value;
					this.SendPropertyChanged("Instaliran");
					this.OnInstaliranChanged();
				}
			}
		}
		
		/// <summary>
		/// Okolina is both the primary key and marked database-generated, so on insert the value is
		/// meant to come from the database; as an int it holds 0 on a new object.
		/// </summary>
		[Column(Storage="_okolina", Name="Okolina", DbType="INTEGER", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public int Okolina
		{
			get
			{
				return this._okolina;
			}
			set
			{
				if ((this._okolina != value)) 
				{
					this.OnOkolinaChanging(value);
					this.SendPropertyChanging();
					this._okolina = value;
					this.SendPropertyChanged("Okolina");
					this.OnOkolinaChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so a subclass can change how or whether the event is raised; every column setter
		/// in this class goes through it.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null)) 
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null)) 
			{
				// A new args object per raise carries the C# property name, which is not always
				// the column name (GlavnePostavke.OperaterOib maps column OperaterOIB).
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Hooks declared without bodies; another part of this partial class may implement them,
		/// and each Changing hook receives the incoming value before the field is assigned.
		/// </summary>
		partial void OnInstaliranChanging(int value);
		partial void OnInstaliranChanged();
		partial void OnOkolinaChanging(int value);
		partial void OnOkolinaChanged();
		partial void OnCreated();
	}
	
	[Table(Name="main.CPR")]
	public partial class Cpr : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

		private int _id;
		
		private string _line;

		public Cpr()
		{
			// As in the other entities, OnCreated runs after all fields hold their defaults: ID is
			// 0 and Line is null.
			OnCreated();
		}
		
		/// <summary>
		/// ID is the generated primary key, declared non-null, so an unsaved object reports 0.
		/// </summary>
		[Column(Storage="_id", Name="ID", DbType="INTEGER", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public int ID
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value)) 
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The column type allows up to 1000 characters, but the setter itself accepts any length
		/// and also null.
		/// </summary>
		[Column(Storage="_line", Name="Line", DbType="nvaRCHAR(1000)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string Line
		{
			get
			{
				return this._line;
			}
			set
			{
				// String != compares contents, so assigning a different string instance with the
				// same text raises no events.
				if ((this._line != value)) 
				{
					this.OnLineChanging(value);
					this.SendPropertyChanging();
					this._line = value;
					this.SendPropertyChanged("Line");
					this.OnLineChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null)) 
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null)) 
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		partial void OnIDChanging(int value);
		partial void OnIDChanged();
		partial void OnLineChanging(string value);
		partial void OnLineChanged();
		partial void OnCreated();
	}
	
	[Table(Name="main.GlavnePostavke")]
	public partial class GlavnePostavke : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

		private string _blagajna;
		
		/// <summary>
		/// ID is nullable here, unlike the int keys of CertInst and Cpr, so a new object carries
		/// null rather than 0 until a key is given or generated.
		/// </summary>
		private System.Nullable<int> _id;
		
		private string _izracunDefault;
		
		private string _npDefault;
		
		private string _operaterNaziv;
		
		private string _operaterOib;
		
		private System.Nullable<int> _opisDefault;
		
		private decimal _pdvDefault;
		
		private string _prostor;
		
		private System.Nullable<int> _racBrDefault;
		
		private System.Nullable<int> _uSustavuPdv;

		public GlavnePostavke()
		{
			// Nothing is assigned before OnCreated, so an implementation of that hook sees every
			// column at its default: null strings and nullable ints, and 0 for PDVDefault.
			OnCreated();
		}
		
		[Column(Storage="_blagajna", Name="Blagajna", DbType="NVARCHAR(20)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string Blagajna
		{
			get
			{
				return this._blagajna;
			}
			set
			{
				if ((this._blagajna != value)) 
				{
					this.OnBlagajnaChanging(value);
					this.SendPropertyChanging();
					this._blagajna = value;
					this.SendPropertyChanged("Blagajna");
					this.OnBlagajnaChanged();
				}
			}
		}
		
		[Column(Storage="_id", Name="ID", DbType="INTEGER", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<int> ID
		{
			get
			{
				return this._id;
			}
			set
			{
				// Nullable comparison is lifted: null against null counts as equal and skips the
				// events, while null against 5, or 5 against null, counts as a change.
				if ((this._id != value)) 
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// NVARCHAR(1) limits the column to one character; the property does no length check of its
		/// own.
		/// </summary>
		[Column(Storage="_izracunDefault", Name="IzracunDefault", DbType="NVARCHAR(1)", AutoSync=AutoSync.Never)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string IzracunDefault
		{
			get
			{
				return this._izracunDefault;
			}
			set
			{
				if ((this._izracunDefault != value)) 
				{
					this.OnIzracunDefaultChanging(value);
					this.SendPropertyChanging();
					this._izracunDefault = value;
					this.SendPropertyChanged("IzracunDefault");
					this.OnIzracunDefaultChanged();
				}
			}
		}
		
		[Column(Storage="_npDefault", Name="NPDefault", DbType="NVARCHAR(1)", AutoSync=AutoSync.Never)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string NPDefault
		{
			get
			{
				return this._npDefault;
			}
			set
			{
				if ((this._npDefault != value)) 
				{
					this.OnNPDefaultChanging(value);
					this.SendPropertyChanging();
					this._npDefault = value;
					this.SendPropertyChanged("NPDefault");
					this.OnNPDefaultChanged();
				}
			}
		}
		
		[Column(Storage="_operaterNaziv", Name="OperaterNaziv", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string OperaterNaziv
		{
			get
			{
				return this._operaterNaziv;
			}
			set
			{
				if ((this._operaterNaziv != value)) 
				{
					this.OnOperaterNazivChanging(value);
					this.SendPropertyChanging();
					this._operaterNaziv = value;
					this.SendPropertyChanged("OperaterNaziv");
					this.OnOperaterNazivChanged();
				}
			}
		}
		
		/// <summary>
		/// Notifications use the property spelling OperaterOib while the hooks use OperaterOIB; an
		/// implementing partial method must match the hook name exactly as declared.
		/// </summary>
		[Column(Storage="_operaterOib", Name="OperaterOIB", DbType="NVARCHAR(13)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string OperaterOib
		{
			get
			{
				return this._operaterOib;
			}
			set
			{
				if ((this._operaterOib != value)) 
				{
					this.OnOperaterOIBChanging(value);
					this.SendPropertyChanging();
					this._operaterOib = value;
					this.SendPropertyChanged("OperaterOib");
					this.OnOperaterOIBChanged();
				}
			}
		}
		
		[Column(Storage="_opisDefault", Name="OpisDefault", DbType="INTEGER", AutoSync=AutoSync.Never)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<int> OpisDefault
		{
			get
			{
				return this._opisDefault;
			}
			set
			{
				if ((this._opisDefault != value)) 
				{
					this.OnOpisDefaultChanging(value);
					this.SendPropertyChanging();
					this._opisDefault = value;
					this.SendPropertyChanged("OpisDefault");
					this.OnOpisDefaultChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal equality ignores trailing zeros: with PDVDefault at 25m, assigning 25.00m counts
		/// as no change, so no events fire and the field keeps the scale of the earlier value.
		/// </summary>
		[Column(Storage="_pdvDefault", Name="PDVDefault", DbType="NUMERIC", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public decimal PDVDefault
		{
			get
			{
				return this._pdvDefault;
			}
			set
			{
				if ((this._pdvDefault != value)) 
				{
					this.OnPDVDefaultChanging(value);
					this.SendPropertyChanging();
					this._pdvDefault = value;
					this.SendPropertyChanged("PDVDefault");
					this.OnPDVDefaultChanged();
				}
			}
		}
		
		[Column(Storage="_prostor", Name="Prostor", DbType="NVARCHAR(20)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string Prostor
		{
			get
			{
				return this._prostor;
			}
			set
			{
				if ((this._prostor != value)) 
				{
					this.OnProstorChanging(value);
					this.SendPropertyChanging();
					this._prostor = value;
					this.SendPropertyChanged("Prostor");
					this.OnProstorChanged();
				}
			}
		}
		
		[Column(Storage="_racBrDefault", Name="RacBrDefault", DbType="INTEGER", AutoSync=AutoSync.Never)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<int> RacBrDefault
		{
			get
			{
				return this._racBrDefault;
			}
			set
			{
				if ((this._racBrDefault != value)) 
				{
					this.OnRacBrDefaultChanging(value);
					this.SendPropertyChanging();
					this._racBrDefault = value;
					this.SendPropertyChanged("RacBrDefault");
					this.OnRacBrDefaultChanged();
				}
			}
		}
		
		[Column(Storage="_uSustavuPdv", Name="USustavuPDV", DbType="INTEGER", AutoSync=AutoSync.Never)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<int> USustavuPDV
		{
			get
			{
				return this._uSustavuPdv;
			}
			set
			{
				if ((this._uSustavuPdv != value)) 
				{
					// The hooks are spelled USUstavuPDV with a second capital U, while
					// PropertyChanged reports USustavuPDV; implementations must use the hook
					// spelling.
					this.OnUSUstavuPDVChanging(value);
					this.SendPropertyChanging();
					this._uSustavuPdv = value;
					this.SendPropertyChanged("USustavuPDV");
					this.OnUSUstavuPDVChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null)) 
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null)) 
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Bodyless partial hooks, one Changing and one Changed per column, plus OnCreated; all are
		/// no-ops unless implemented in another part of this class.
		/// </summary>
		partial void OnBlagajnaChanging(string value);
		partial void OnBlagajnaChanged();
		partial void OnIDChanging(System.Nullable<int> value);
		partial void OnIDChanged();
		partial void OnIzracunDefaultChanging(string value);
		partial void OnIzracunDefaultChanged();
		partial void OnNPDefaultChanging(string value);
		partial void OnNPDefaultChanged();
		partial void OnOperaterNazivChanging(string value);
		partial void OnOperaterNazivChanged();
		partial void OnOperaterOIBChanging(string value);
		partial void OnOperaterOIBChanged();
		partial void OnOpisDefaultChanging(System.Nullable<int> value);
		partial void OnOpisDefaultChanged();
		partial void OnPDVDefaultChanging(decimal value);
		partial void OnPDVDefaultChanged();
		partial void OnProstorChanging(string value);
		partial void OnProstorChanged();
		partial void OnRacBrDefaultChanging(System.Nullable<int> value);
		partial void OnRacBrDefaultChanged();
		partial void OnUSUstavuPDVChanging(System.Nullable<int> value);
		partial void OnUSUstavuPDVChanged();
		partial void OnCreated();
	}
	
	[Table(Name="main.PorezNaziv")]
	public partial class PorezNaziv : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

		private string _naziv;
		
		private System.Nullable<int> _sortOrder;
		
		private string _tipPoreza;
		
		private System.Nullable<int> _vrstaPoreza;
		
		/// <summary>
		/// Child rate rows whose TipPoreza equals this row's key; the set is built in the
		/// constructor with callbacks that keep each child's back-reference in step.
		/// </summary>
		private EntitySet<PorezPrimjena> _porezPrimjena;
		
		/// <summary>
		/// RacPor rows sharing this TipPoreza, exposed through the ReceiptTaxes property.
		/// </summary>
		private EntitySet<RacPor> _receiptTaxes;

		public PorezNaziv()
		{
			// Both sets exist before OnCreated runs, so a hook implementation already finds them
			// non-null; the Attach and Detach methods passed in are invoked when an entity is
			// added to or removed from the set.
			this._porezPrimjena = new EntitySet<PorezPrimjena>(new Action<PorezPrimjena>(this.PorezPrimjena_Attach), new Action<PorezPrimjena>(this.PorezPrimjena_Detach));
			this._receiptTaxes = new EntitySet<RacPor>(new Action<RacPor>(this.ReceiptTaxes_Attach), new Action<RacPor>(this.ReceiptTaxes_Detach));
			OnCreated();
		}
		
		[Column(Storage="_naziv", Name="Naziv", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string Naziv
		{
			get
			{
				return this._naziv;
			}
			set
			{
				if ((this._naziv != value)) 
				{
					this.OnNazivChanging(value);
					this.SendPropertyChanging();
					this._naziv = value;
					this.SendPropertyChanged("Naziv");
					this.OnNazivChanged();
				}
			}
		}
		
		[Column(Storage="_sortOrder", Name="SortOrder", DbType="INTEGER", AutoSync=AutoSync.Never)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<int> SortOrder
		{
			get
			{
				return this._sortOrder;
			}
			set
			{
				if ((this._sortOrder != value)) 
				{
					this.OnSortOrderChanging(value);
					this.SendPropertyChanging();
					this._sortOrder = value;
					this.SendPropertyChanged("SortOrder");
					this.OnSortOrderChanged();
				}
			}
		}
		
		/// <summary>
		/// TipPoreza is the primary key and is not generated, so a value must be supplied before
		/// the row is stored. Attached PorezPrimjena rows copied this value into their own field
		/// when linked, so changing it here does not rewrite their copies.
		/// </summary>
		[Column(Storage="_tipPoreza", Name="TipPoreza", DbType="NVARCHAR(3)", IsPrimaryKey=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string TipPoreza
		{
			get
			{
				return this._tipPoreza;
			}
			set
			{
				if ((this._tipPoreza != value)) 
				{
					this.OnTipPorezaChanging(value);
					this.SendPropertyChanging();
					this._tipPoreza = value;
					this.SendPropertyChanged("TipPoreza");
					this.OnTipPorezaChanged();
				}
			}
		}
		
		[Column(Storage="_vrstaPoreza", Name="VrstaPoreza", DbType="INTEGER", AutoSync=AutoSync.Never)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<int> VrstaPoreza
		{
			get
			{
				return this._vrstaPoreza;
			}
			set
			{
				if ((this._vrstaPoreza != value)) 
				{
					this.OnVrstaPorezaChanging(value);
					this.SendPropertyChanging();
					this._vrstaPoreza = value;
					this.SendPropertyChanged("VrstaPoreza");
					this.OnVrstaPorezaChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey both name TipPoreza: a PorezPrimjena belongs to this set when its
		/// TipPoreza equals this one.
		/// </summary>
		[Association(Storage="_porezPrimjena", OtherKey="TipPoreza", ThisKey="TipPoreza", Name="fk_PorezPrimjena_0")]
		[System.Diagnostics.DebuggerNonUserCode()]
		public EntitySet<PorezPrimjena> PorezPrimjena
		{
			get
			{
				return this._porezPrimjena;
			}
			set
			{
				// Assigning replaces the set object itself and raises no change events; from then
				// on the callbacks that run are those of the set passed in, not the ones built in
				// the constructor.
				this._porezPrimjena = value;
			}
		}
		
		[Association(Storage="_receiptTaxes", OtherKey="TipPoreza", ThisKey="TipPoreza", Name="fk_RacPor_0")]
		[System.Diagnostics.DebuggerNonUserCode()]
		public EntitySet<RacPor> ReceiptTaxes
		{
			get
			{
				return this._receiptTaxes;
			}
			set
			{
				this._receiptTaxes = value;
			}
		}

		/// <summary>
		/// Field-like events; the null checks in the raise methods below mean that with no
		/// subscribers nothing is raised.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null)) 
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null)) 
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		partial void OnNazivChanging(string value);
		partial void OnNazivChanged();
		partial void OnSortOrderChanging(System.Nullable<int> value);
		partial void OnSortOrderChanged();
		partial void OnTipPorezaChanging(string value);
		partial void OnTipPorezaChanged();
		partial void OnVrstaPorezaChanging(System.Nullable<int> value);
		partial void OnVrstaPorezaChanged();
		partial void OnCreated();
		
		private void PorezPrimjena_Attach(PorezPrimjena entity)
		{
			// Raises PropertyChanging on the parent before the child is re-pointed. Assigning
			// entity.PorezNaziv runs the child's setter, which stores the reference, calls Add on
			// this set again and copies this TipPoreza into the child; if that second Add invokes
			// this callback again, the nested assignment finds the reference already equal to this
			// and returns at the equality check.
			this.SendPropertyChanging();
			entity.PorezNaziv = this;
		}
		
		private void PorezPrimjena_Detach(PorezPrimjena entity)
		{
			// The child's setter clears its reference before calling Remove on this set, so a
			// repeated callback stops at its equality check; the child's TipPoreza field is reset
			// to null, and a detached row no longer carries this key.
			this.SendPropertyChanging();
			entity.PorezNaziv = null;
		}
		
		/// <summary>
		/// This follows the same pattern for the RacPor set: it raises PropertyChanging here,
		/// then assigns the row's reference.
		/// </summary>
		private void ReceiptTaxes_Attach(RacPor entity)
		{
			this.SendPropertyChanging();
			entity.PorezNaziv = this;
		}
		
		private void ReceiptTaxes_Detach(RacPor entity)
		{
			// Mirrors PorezPrimjena_Detach for the RacPor set: PropertyChanging on this parent
			// first, then the row's reference is cleared.
			this.SendPropertyChanging();
			entity.PorezNaziv = null;
		}
	}
	
	[Table(Name="main.PorezPrimjena")]
	public partial class PorezPrimjena : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

		/// <summary>
		/// A non-nullable DateTime, so a new row holds DateTime.MinValue until a date is set or
		/// loaded.
		/// </summary>
		private System.DateTime _datumPrimjene;
		
		private System.Nullable<int> _id;
		
		private decimal _porez;
		
		private decimal _stopa;
		
		private string _tipPoreza;
		
		/// <summary>
		/// Holds the parent PorezNaziv; its HasLoadedOrAssignedValue flag is what locks the
		/// TipPoreza setter.
		/// </summary>
		private EntityRef<PorezNaziv> _porezNaziv;

		/// <summary>
		/// This rate row is tied to a PorezNaziv through TipPoreza. Its key is normally set by
		/// assigning PorezNaziv.
		/// </summary>
		public PorezPrimjena()
		{
			OnCreated();
		}
		
		[Column(Storage="_datumPrimjene", Name="DatumPrimjene", DbType="DATETIME", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public System.DateTime DatumPrimjene
		{
			get
			{
				return this._datumPrimjene;
			}
			set
			{
				// DateTime != compares ticks only, so two values at the same instant but with
				// different Kind count as equal and raise no events.
				if ((this._datumPrimjene != value)) 
				{
					this.OnDatumPrimjeneChanging(value);
					this.SendPropertyChanging();
					this._datumPrimjene = value;
					this.SendPropertyChanged("DatumPrimjene");
					this.OnDatumPrimjeneChanged();
				}
			}
		}
		
		[Column(Storage="_id", Name="ID", DbType="INTEGER", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public System.Nullable<int> ID
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value)) 
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		[Column(Storage="_porez", Name="Porez", DbType="NUMERIC", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public decimal Porez
		{
			get
			{
				return this._porez;
			}
			set
			{
				// Like PDVDefault, 10.0m and 10m compare equal here, so switching between them
				// raises nothing; Stopa below behaves the same.
				if ((this._porez != value)) 
				{
					this.OnPorezChanging(value);
					this.SendPropertyChanging();
					this._porez = value;
					this.SendPropertyChanged("Porez");
					this.OnPorezChanged();
				}
			}
		}
		
		[Column(Storage="_stopa", Name="Stopa", DbType="NUMERIC", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public decimal Stopa
		{
			get
			{
				return this._stopa;
			}
			set
			{
				if ((this._stopa != value)) 
				{
					this.OnStopaChanging(value);
					this.SendPropertyChanging();
					this._stopa = value;
					this.SendPropertyChanged("Stopa");
					this.OnStopaChanged();
				}
			}
		}
		
		[Column(Storage="_tipPoreza", Name="TipPoreza", DbType="nvaRCHAR(3)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string TipPoreza
		{
			get
			{
				return this._tipPoreza;
			}
			set
			{
				// Equal keys skip everything, including the reference check below, so reassigning
				// the current key never throws.
				if ((this._tipPoreza != value)) 
				{
					// Once the PorezNaziv reference is loaded or assigned, the key may change only
					// through that reference, so key and reference cannot disagree. Assign
					// PorezNaziv instead of this property.
					if (this._porezNaziv.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTipPorezaChanging(value);
					this.SendPropertyChanging();
					this._tipPoreza = value;
					this.SendPropertyChanged("TipPoreza");
					this.OnTipPorezaChanged();
				}
			}
		}
		
		[Association(Storage="_porezNaziv", OtherKey="TipPoreza", ThisKey="TipPoreza", Name="fk_PorezPrimjena_0", IsForeignKey=true)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public PorezNaziv PorezNaziv
		{
			get
			{
				// Returns the parent held by the EntityRef, or null when no parent is linked.
				return this._porezNaziv.Entity;
			}
			set
			{
				// Steps run in a fixed order. The old parent is unlinked by clearing the reference
				// first and only then removing this row from its set, so if the detach callback
				// fires it finds the reference already null and its own assignment stops at the
				// equality check.
				PorezNaziv previousValue = this._porezNaziv.Entity;
				if ((previousValue != value))
				{
					if ((previousValue != null))
					{
						this._porezNaziv.Entity = null;
						previousValue.PorezPrimjena.Remove(this);
					}
					// The new reference is stored before Add for the same reason: the attach
					// callback's assignment of this same parent ends at the equality check instead
					// of recursing. Example: moving a row from parent A to parent B leaves A's set
					// without it, B's set with it, and _tipPoreza equal to B.TipPoreza.
					this._porezNaziv.Entity = value;
					if ((value != null))
					{
						value.PorezPrimjena.Add(this);
						// The key is written to the field directly, bypassing the TipPoreza
						// setter, so neither its foreign-key check nor any TipPoreza change events
						// run; this property's setter raises no events of its own either.
						this._tipPoreza = value.TipPoreza;
					}
					else
					{
						// With no parent the key goes back to null, the default for string, so the
						// row no longer names any TipPoreza.
						this._tipPoreza = default(string);
					}
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null)) 
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null)) 
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		partial void OnDatumPrimjeneChanging(System.DateTime value);
		partial void OnDatumPrimjeneChanged();
		partial void OnIDChanging(System.Nullable<int> value);
		partial void OnIDChanged();
		partial void OnPorezChanging(decimal value);
		partial void OnPorezChanged();
		partial void OnStopaChanging(decimal value);
		partial void OnStopaChanged();
		partial void OnTipPorezaChanging(string value);
		partial void OnTipPorezaChanged();
		partial void OnCreated();
	}
	
	[Table(Name="main.Postavke")]
	public partial class Postavke : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");

		/// <summary>
		/// Blagajna and Prostor here map NVARCHAR(10), half the width of the same-named
		/// GlavnePostavke columns; the setters check neither width.
		/// </summary>
		private string _blagajna;
		
		private string _cert;
		
		private string _oib;
		
		private int _okolina;
		
		private string _pass;
		
		private string _prostor;

		public Postavke()
		{
			OnCreated();
		}
		
		[Column(Storage="_blagajna", Name="Blagajna", DbType="nvaRCHAR(10)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string Blagajna
		{
			get
			{
				return this._blagajna;
			}
			set
			{
				if ((this._blagajna != value)) 
				{
					this.OnBlagajnaChanging(value);
					this.SendPropertyChanging();
					this._blagajna = value;
					this.SendPropertyChanged("Blagajna");
					this.OnBlagajnaChanged();
				}
			}
		}
		
		/// <summary>
		/// Text up to 1000 characters by its column type; the setter accepts any string, including
		/// null, and does no validation.
		/// </summary>
		[Column(Storage="_cert", Name="Cert", DbType="NVARCHAR(1000)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string Cert
		{
			get
			{
				return this._cert;
			}
			set
			{
				if ((this._cert != value)) 
				{
					this.OnCertChanging(value);
					this.SendPropertyChanging();
					this._cert = value;
					this.SendPropertyChanged("Cert");
					this.OnCertChanged();
				}
			}
		}
		
		[Column(Storage="_oib", Name="OIB", DbType="NVARCHAR(13)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string OIB
		{
			get
			{
				return this._oib;
			}
			set
			{
				if ((this._oib != value)) 
				{
					this.OnOIBChanging(value);
					this.SendPropertyChanging();
					this._oib = value;
					this.SendPropertyChanged("OIB");
					this.OnOIBChanged();
				}
			}
		}
		
		/// <summary>
		/// Okolina is the primary key and marked database-generated, as in CertInst; as an int it
		/// holds 0 on a new object until a value is given or loaded.
		/// </summary>
		[Column(Storage="_okolina", Name="Okolina", DbType="INTEGER", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public int Okolina
		{
			get
			{
				return this._okolina;
			}
			set
			{
				if ((this._okolina != value)) 
				{
					this.OnOkolinaChanging(value);
					this.SendPropertyChanging();
					this._okolina = value;
					this.SendPropertyChanged("Okolina");
					this.OnOkolinaChanged();
				}
			}
		}
		
		[Column(Storage="_pass", Name="Pass", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string Pass
		{
			get
			{
				return this._pass;
			}
			set
			{
				if ((this._pass != value)) 
				{
					this.OnPassChanging(value);
					this.SendPropertyChanging();
					this._pass = value;
					this.SendPropertyChanged("Pass");
					this.OnPassChanged();
				}
			}
		}
		
		[Column(Storage="_prostor", Name="Prostor", DbType="nvaRCHAR(10)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[System.Diagnostics.DebuggerNonUserCode()]
		public string Prostor
		{
			get
			{
				return this._prostor;
			}
			set
			{
				if ((this._prostor != value)) 
				{
					this.OnProstorChanging(value);
					this.SendPropertyChanging();
					this._prostor = value;
					this.SendPropertyChanged("Prostor");
					this.OnProstorChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Same raise helpers as the other entities: PropertyChanging reuses the one static args
		/// object, while PropertyChanged builds a new one naming the property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null)) 
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null)) 
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Hooks declared without bodies; each may be implemented in another part of this partial
		/// class to react before or after a column value changes.
		/// </summary>
		partial void OnBlagajnaChanging(string value);
		partial void OnBlagajnaChanged();
		partial void OnCertChanging(string value);
		partial void OnCertChanged();
		partial void OnOIBChanging(string value);
		partial void OnOIBChanged();
		partial void OnOkolinaChanging(int value);
		partial void OnOkolinaChanged();
		partial void OnPassChanging(string value);
		partial void OnPassChanged();
		partial void OnProstorChanging(string value);
		partial void OnProstorChanged();
		partial void OnCreated();
	}
}
