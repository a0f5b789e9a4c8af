/*
 * Maps two SQLite tables, Prostor and Rac, onto entity classes through LINQ to SQL mapping
 * attributes, and holds Rac's tax rows in a DbLinq EntitySet. Each scalar property setter runs the
 * same steps in order: compare with the stored field, raise PropertyChanging, assign, then raise
 * PropertyChanged with the property's name. Because of that order, a listener on PropertyChanging
 * can still read the old value. Rac links to RacPor rows through ReceiptTaxes, whose attach and
 * detach callbacks set the back reference on each tax row. The two classes share no state, and
 * each keeps its own static empty-name PropertyChanging args.
 */
namespace FiskCtx
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Maps one row of the Prostor table in SQLite's main schema. Every column except ID may hold
	/// null, so any string property here can come back null from a query. Each setter acts only
	/// when the new value differs from the stored one.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="main.Prostor")]
	public class Prostor : INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// One static instance with an empty property name is passed to every PropertyChanging
		/// raise in this class. No allocation happens per set, but a listener cannot learn from
		/// these args which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Nullable, so a row with no DatumPrimjene reads back as null rather than
		/// DateTime.MinValue.
		/// </summary>
		private System.Nullable<System.DateTime> _datumPrimjene;
		
		private string _dodatakKbr;
		
		private string _fileError;
		
		private string _filePoslano;
		
		private string _filePrimljeno;
		
		private int _id;
		
		private string _kbr;
		
		private string _naselje;
		
		private string _oib;
		
		private string _opcina;
		
		private string _ostalo;
		
		private string _oznaka;
		
		private string _pttBroj;
		
		private string _radnoVrijeme;
		
		private string _ulica;

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datumPrimjene", Name="DatumPrimjene", DbType="DATETIME", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public System.Nullable<System.DateTime> DatumPrimjene
		{
			get
			{
				return this._datumPrimjene;
			}
			set
			{
				// The lifted comparison treats two nulls as equal, so assigning null to a null
				// field raises nothing. Null over a date, or a date over null, raises both events.
				// DateTime equality compares ticks only, so a value that differs just in Kind
				// counts as unchanged.
				if ((this._datumPrimjene != value))
				{
					// PropertyChanging fires before the field is written, so its handlers still
					// read the old value; PropertyChanged fires after, with the new one. Swapping
					// these steps would let listeners see only the new value.
					this.SendPropertyChanging();
					this._datumPrimjene = value;
					this.SendPropertyChanged("DatumPrimjene");
				}
			}
		}
		
		/// <summary>
		/// NVARCHAR(4) describes the column only. The setter accepts a string of any length and
		/// leaves any limit to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dodatakKbr", Name="DodatakKbr", DbType="NVARCHAR(4)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string DodatakKbr
		{
			get
			{
				return this._dodatakKbr;
			}
			set
			{
				// String != compares contents ordinally, so an equal string held in a different
				// instance raises nothing. Null and the empty string count as different, so
				// setting "" over null raises both events.
				if ((this._dodatakKbr != value))
				{
					this.SendPropertyChanging();
					this._dodatakKbr = value;
					this.SendPropertyChanged("DodatakKbr");
				}
			}
		}
		
		/// <summary>
		/// The three File columns here are NVARCHAR(100) and nullable. Their counterparts on Rac
		/// are NVARCHAR(50) and marked CanBeNull=false, so a value copied between the two types can
		/// fit one table and not the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fileError", Name="FileError", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string FileError
		{
			get
			{
				return this._fileError;
			}
			set
			{
				if ((this._fileError != value))
				{
					this.SendPropertyChanging();
					this._fileError = value;
					this.SendPropertyChanged("FileError");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_filePoslano", Name="FilePoslano", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string FilePoslano
		{
			get
			{
				return this._filePoslano;
			}
			set
			{
				if ((this._filePoslano != value))
				{
					this.SendPropertyChanging();
					this._filePoslano = value;
					this.SendPropertyChanged("FilePoslano");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_filePrimljeno", Name="FilePrimljeno", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string FilePrimljeno
		{
			get
			{
				return this._filePrimljeno;
			}
			set
			{
				if ((this._filePrimljeno != value))
				{
					this.SendPropertyChanging();
					this._filePrimljeno = value;
					this.SendPropertyChanged("FilePrimljeno");
				}
			}
		}
		
		/// <summary>
		/// Primary key filled by the database on insert. AutoSync.Never means the mapping does not
		/// ask for the generated value to be copied back. Until a value is assigned, ID holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", Name="ID", DbType="INTEGER", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// PropertyChanged carries the property name, which here is also the column name Kbr.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kbr", Name="Kbr", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string Kbr
		{
			get
			{
				return this._kbr;
			}
			set
			{
				if ((this._kbr != value))
				{
					this.SendPropertyChanging();
					this._kbr = value;
					this.SendPropertyChanged("Kbr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_naselje", Name="Naselje", DbType="NVARCHAR(12)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string Naselje
		{
			get
			{
				return this._naselje;
			}
			set
			{
				if ((this._naselje != value))
				{
					this.SendPropertyChanging();
					this._naselje = value;
					this.SendPropertyChanged("Naselje");
				}
			}
		}
		
		/// <summary>
		/// The column is NVARCHAR(11), but this setter performs no length or digit check on the
		/// value it stores.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_oib", Name="OIB", DbType="NVARCHAR(11)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
					this.SendPropertyChanging();
					this._oib = value;
					this.SendPropertyChanged("OIB");
				}
			}
		}
		
		/// <summary>
		/// Opcina, Naselje and PTTBroj are NVARCHAR(12) columns. As with every string here, the
		/// setter stores whatever length it is given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_opcina", Name="Opcina", DbType="NVARCHAR(12)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string Opcina
		{
			get
			{
				return this._opcina;
			}
			set
			{
				if ((this._opcina != value))
				{
					this.SendPropertyChanging();
					this._opcina = value;
					this.SendPropertyChanged("Opcina");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ostalo", Name="Ostalo", DbType="NVARCHAR(1000)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string Ostalo
		{
			get
			{
				return this._ostalo;
			}
			set
			{
				if ((this._ostalo != value))
				{
					this.SendPropertyChanging();
					this._ostalo = value;
					this.SendPropertyChanged("Ostalo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_oznaka", Name="Oznaka", DbType="NVARCHAR(20)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string Oznaka
		{
			get
			{
				return this._oznaka;
			}
			set
			{
				if ((this._oznaka != value))
				{
					this.SendPropertyChanging();
					this._oznaka = value;
					this.SendPropertyChanged("Oznaka");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pttBroj", Name="PTTBroj", DbType="NVARCHAR(12)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string PTTBroj
		{
			get
			{
				return this._pttBroj;
			}
			set
			{
				if ((this._pttBroj != value))
				{
					this.SendPropertyChanging();
					this._pttBroj = value;
					this.SendPropertyChanged("PTTBroj");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_radnoVrijeme", Name="RadnoVrijeme", DbType="NVARCHAR(1000)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string RadnoVrijeme
		{
			get
			{
				return this._radnoVrijeme;
			}
			set
			{
				if ((this._radnoVrijeme != value))
				{
					this.SendPropertyChanging();
					this._radnoVrijeme = value;
					this.SendPropertyChanged("RadnoVrijeme");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ulica", Name="Ulica", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string Ulica
		{
			get
			{
				return this._ulica;
			}
			set
			{
				if ((this._ulica != value))
				{
					this.SendPropertyChanging();
					this._ulica = value;
					this.SendPropertyChanged("Ulica");
				}
			}
		}
		
		/// <summary>
		/// Raised by SendPropertyChanging from every scalar setter of this class, always with the
		/// empty property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached. Because it is virtual, a subclass override
		/// that skips the base call silences PropertyChanging for every property of the class at
		/// once.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this builds fresh args on each call that carry the name of
		/// the property just set, for example "Ulica" after Ulica changes.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Maps one row of main.Rac. Every column except SveVrstePoreza is declared CanBeNull=false,
	/// yet a new Rac starts with its strings null, its dates at DateTime.MinValue and its numbers
	/// at 0 until they are assigned. Setters follow the same compare, PropertyChanging, assign,
	/// PropertyChanged sequence as on Prostor.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="main.Rac")]
	public class Rac : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _blagajna;
		
		private int _broj;
		
		private System.DateTime _datumRacuna;
		
		private System.DateTime _datumVrijemeIzdavanja;
		
		private string _fileError;
		
		private string _filePoslano;
		
		private string _filePrimljeno;
		
		private int _godina;
		
		private int _idRac;
		
		private decimal _iznos;
		
		private string _jir;
		
		private string _nacinPlacanja;
		
		private string _oibOperatera;
		
		private string _oibSubjekta;
		
		private string _operaterNaziv;
		
		private string _opis;
		
		private string _prostor;
		
		private string _referenca;
		
		private int _status;
		
		private System.Nullable<int> _sveVrstePoreza;
		
		private System.DateTime _sysTime;
		
		private string _sysUser;
		
		private int _uSustavuPdv;
		
		private string _zkod;
		
		/// <summary>
		/// Holds the RacPor rows whose IDRac matches this receipt's IDRac. It is created in the
		/// constructor so that the attach and detach callbacks are bound to this instance.
		/// </summary>
		private DbLinq.Data.Linq.EntitySet<RacPor> _receiptTaxes;
		public Rac()
		{
			// The two callbacks keep both ends of the link in step. Adding a RacPor to the
			// set points its InvoiceRef at this receipt, and removing it sets InvoiceRef to null.
			this._receiptTaxes = new DbLinq.Data.Linq.EntitySet<RacPor>(new Action<RacPor>(this.ReceiptTaxes_Attach), new Action<RacPor>(this.ReceiptTaxes_Detach));
		}

        /// <summary>
        /// A non-null column of up to ten characters. The setter checks neither null nor length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_blagajna", Name="Blagajna", DbType="NVARCHAR(10)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
					this.SendPropertyChanging();
					this._blagajna = value;
					this.SendPropertyChanged("Blagajna");
				}
			}
		}
		
		/// <summary>
		/// Broj and Godina are plain int, so a Rac that is never assigned them reads 0 for both.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_broj", Name="Broj", DbType="INTEGER", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Broj
		{
			get
			{
				return this._broj;
			}
			set
			{
				if ((this._broj != value))
				{
					this.SendPropertyChanging();
					this._broj = value;
					this.SendPropertyChanged("Broj");
				}
			}
		}
		
		/// <summary>
		/// Non-nullable DateTime. An unassigned value is DateTime.MinValue, which the setter treats
		/// as an ordinary value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datumRacuna", Name="DatumRacuna", DbType="DATETIME", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public System.DateTime DatumRacuna
		{
			get
			{
				return this._datumRacuna;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind. Assigning the same ticks with
				// Utc over a Local value raises no events and keeps the old Kind.
				if ((this._datumRacuna != value))
				{
					this.SendPropertyChanging();
					this._datumRacuna = value;
					this.SendPropertyChanged("DatumRacuna");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datumVrijemeIzdavanja", Name="DatumVrijemeIzdavanja", DbType="DATETIME", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public System.DateTime DatumVrijemeIzdavanja
		{
			get
			{
				return this._datumVrijemeIzdavanja;
			}
			set
			{
				if ((this._datumVrijemeIzdavanja != value))
				{
					this.SendPropertyChanging();
					this._datumVrijemeIzdavanja = value;
					this.SendPropertyChanged("DatumVrijemeIzdavanja");
				}
			}
		}


        /// <summary>
        /// FileError, FilePoslano and FilePrimljeno are NVARCHAR(50) here, half the width of the
        /// same-named columns on Prostor.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fileError", Name="FileError", DbType="NVARCHAR(50)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string FileError
		{
			get
			{
				return this._fileError;
			}
			set
			{
				if ((this._fileError != value))
				{
					this.SendPropertyChanging();
					this._fileError = value;
					this.SendPropertyChanged("FileError");
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_filePoslano", Name="FilePoslano", DbType="NVARCHAR(50)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string FilePoslano
		{
			get
			{
				return this._filePoslano;
			}
			set
			{
				if ((this._filePoslano != value))
				{
					this.SendPropertyChanging();
					this._filePoslano = value;
					this.SendPropertyChanged("FilePoslano");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_filePrimljeno", Name="FilePrimljeno", DbType="NVARCHAR(50)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string FilePrimljeno
		{
			get
			{
				return this._filePrimljeno;
			}
			set
			{
				if ((this._filePrimljeno != value))
				{
					this.SendPropertyChanging();
					this._filePrimljeno = value;
					this.SendPropertyChanged("FilePrimljeno");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_godina", Name="Godina", DbType="INTEGER", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Godina
		{
			get
			{
				return this._godina;
			}
			set
			{
				if ((this._godina != value))
				{
					this.SendPropertyChanging();
					this._godina = value;
					this.SendPropertyChanged("Godina");
				}
			}
		}
		
		/// <summary>
		/// Key generated by the database on insert. Tax rows refer to it through their IDRac,
		/// as declared on ReceiptTaxes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idRac", Name="IDRac", DbType="INTEGER", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int IDRac
		{
			get
			{
				return this._idRac;
			}
			set
			{
				if ((this._idRac != value))
				{
					this.SendPropertyChanging();
					this._idRac = value;
					this.SendPropertyChanged("IDRac");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_iznos", Name="Iznos", DbType="NUMERIC", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public decimal Iznos
		{
			get
			{
				return this._iznos;
			}
			set
			{
				// Decimal equality ignores scale. Assigning 10.50m over a stored 10.5m counts as
				// unchanged, raises nothing and keeps 10.5m, so the scale written to the NUMERIC
				// column stays that of the earlier value.
				if ((this._iznos != value))
				{
					this.SendPropertyChanging();
					this._iznos = value;
					this.SendPropertyChanged("Iznos");
				}
			}
		}
		
		/// <summary>
		/// JIR and ZKOD are both NVARCHAR(36) and non-null. Their setters accept any string,
		/// including null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_jir", Name="JIR", DbType="NVARCHAR(36)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string JIR
		{
			get
			{
				return this._jir;
			}
			set
			{
				if ((this._jir != value))
				{
					this.SendPropertyChanging();
					this._jir = value;
					this.SendPropertyChanged("JIR");
				}
			}
		}
		
		/// <summary>
		/// A one-character column held as a string. The setter also accepts longer strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nacinPlacanja", Name="NacinPlacanja", DbType="NVARCHAR(1)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string NacinPlacanja
		{
			get
			{
				return this._nacinPlacanja;
			}
			set
			{
				if ((this._nacinPlacanja != value))
				{
					this.SendPropertyChanging();
					this._nacinPlacanja = value;
					this.SendPropertyChanged("NacinPlacanja");
				}
			}
		}

        /// <summary>
        /// OIBOperatera and OIBSubjekta are NVARCHAR(13), wider than Prostor.OIB at NVARCHAR(11).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_oibOperatera", Name="OIBOperatera", DbType="NVARCHAR(13)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string OIBOperatera
		{
			get
			{
				return this._oibOperatera;
			}
			set
			{
				if ((this._oibOperatera != value))
				{
					this.SendPropertyChanging();
					this._oibOperatera = value;
					this.SendPropertyChanged("OIBOperatera");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_oibSubjekta", Name="OIBSubjekta", DbType="NVARCHAR(13)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string OIBSubjekta
		{
			get
			{
				return this._oibSubjekta;
			}
			set
			{
				if ((this._oibSubjekta != value))
				{
					this.SendPropertyChanging();
					this._oibSubjekta = value;
					this.SendPropertyChanged("OIBSubjekta");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_operaterNaziv", Name="OperaterNaziv", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
					this.SendPropertyChanging();
					this._operaterNaziv = value;
					this.SendPropertyChanged("OperaterNaziv");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_opis", Name="Opis", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string Opis
		{
			get
			{
				return this._opis;
			}
			set
			{
				if ((this._opis != value))
				{
					this.SendPropertyChanging();
					this._opis = value;
					this.SendPropertyChanged("Opis");
				}
			}
		}
		
		/// <summary>
		/// A plain ten-character string column. No association attribute ties it to the Prostor
		/// entity, so setting it neither loads nor checks a Prostor row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prostor", Name="Prostor", DbType="NVARCHAR(10)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
					this.SendPropertyChanging();
					this._prostor = value;
					this.SendPropertyChanged("Prostor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_referenca", Name="Referenca", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string Referenca
		{
			get
			{
				return this._referenca;
			}
			set
			{
				if ((this._referenca != value))
				{
					this.SendPropertyChanging();
					this._referenca = value;
					this.SendPropertyChanged("Referenca");
				}
			}
		}
		
		/// <summary>
		/// Stored as a bare int. Nothing in this class restricts which values it may take.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", Name="Status", DbType="INTEGER", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int Status
		{
			get
			{
				return this._status;
			}
			set
			{
				if ((this._status != value))
				{
					this.SendPropertyChanging();
					this._status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		/// <summary>
		/// The only scalar column on Rac without CanBeNull=false, and so the only nullable one. A
		/// null here and a 0 are different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sveVrstePoreza", Name="SveVrstePoreza", DbType="INTEGER", AutoSync=AutoSync.Never)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public System.Nullable<int> SveVrstePoreza
		{
			get
			{
				return this._sveVrstePoreza;
			}
			set
			{
				// Lifted comparison: null over null raises nothing, while null over 0 or 0 over
				// null raises both events.
				if ((this._sveVrstePoreza != value))
				{
					this.SendPropertyChanging();
					this._sveVrstePoreza = value;
					this.SendPropertyChanged("SveVrstePoreza");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sysTime", Name="SysTime", DbType="DATETIME", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public System.DateTime SysTime
		{
			get
			{
				return this._sysTime;
			}
			set
			{
				if ((this._sysTime != value))
				{
					this.SendPropertyChanging();
					this._sysTime = value;
					this.SendPropertyChanged("SysTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sysUser", Name="SysUser", DbType="NVARCHAR(100)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SysUser
		{
			get
			{
				return this._sysUser;
			}
			set
			{
				if ((this._sysUser != value))
				{
					this.SendPropertyChanging();
					this._sysUser = value;
					this.SendPropertyChanged("SysUser");
				}
			}
		}
		
		/// <summary>
		/// The backing field is spelled _uSustavuPdv, but the column and the name sent to
		/// PropertyChanged are both USustavuPDV. Listeners must match on the property name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uSustavuPdv", Name="USustavuPDV", DbType="INTEGER", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int USustavuPDV
		{
			get
			{
				return this._uSustavuPdv;
			}
			set
			{
				if ((this._uSustavuPdv != value))
				{
					this.SendPropertyChanging();
					this._uSustavuPdv = value;
					this.SendPropertyChanged("USustavuPDV");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_zkod", Name="ZKOD", DbType="NVARCHAR(36)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string ZKOD
		{
			get
			{
				return this._zkod;
			}
			set
			{
				if ((this._zkod != value))
				{
					this.SendPropertyChanging();
					this._zkod = value;
					this.SendPropertyChanged("ZKOD");
				}
			}
		}
		
		/// <summary>
		/// Joins this receipt's IDRac to RacPor.IDRac. ThisKey and OtherKey name
		/// members, not columns, so renaming either property breaks the association.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Storage="_receiptTaxes", OtherKey="IDRac", ThisKey="IDRac", Name="fk_RacPor_1")]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public DbLinq.Data.Linq.EntitySet<RacPor> ReceiptTaxes
		{
			get
			{
				return this._receiptTaxes;
			}
			// Assigning a new set swaps the whole collection and raises no change events. The new
			// set uses whatever attach and detach callbacks it was built with.
			set
			{
				this._receiptTaxes = value;
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Also called from ReceiptTaxes_Attach and ReceiptTaxes_Detach, so adding or removing a
		/// tax row signals, with the empty name, that this receipt is changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new args per raise, named after the property. Nothing on the ReceiptTaxes path
		/// calls it.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a RacPor is added to ReceiptTaxes. It signals that this receipt is about
		/// to change, using the empty name, but never raises PropertyChanged for it.
		/// </summary>
		private void ReceiptTaxes_Attach(RacPor entity)
		{
			// PropertyChanging is raised on this receipt before the tax row's InvoiceRef is set,
			// so a listener sees the receipt in its state before the attach.
			this.SendPropertyChanging();
			entity.InvoiceRef = this;
		}
		
		/// <summary>
		/// Runs when a RacPor is removed from ReceiptTaxes. Setting InvoiceRef to null leaves
		/// the tax row pointing at no receipt.
		/// </summary>
		private void ReceiptTaxes_Detach(RacPor entity)
		{
			// Same order as the attach: the receipt signals first, then the row loses its link.
			// This callback does not delete the row.
			this.SendPropertyChanging();
			entity.InvoiceRef = null;
		}
	}
}
