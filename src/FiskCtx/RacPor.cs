/*
 * Maps one row of table main.RacPor to an object: a tax line on a receipt with name, base, tax,
 * rate and tax type, keyed by IDRac and Rb. Each scalar setter runs the same sequence: compare,
 * raise PropertyChanging, write the field, then raise PropertyChanged. The PorezNaziv and
 * InvoiceRef associations each keep three things in agreement on assignment: the referenced
 * object, that object's ReceiptTaxes collection, and the matching key field here (TipPoreza or
 * IDRac). Those key fields are written directly, without raising change events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;

namespace FiskCtx
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="main.RacPor")]
	public class RacPor : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed to every PropertyChanging, so
		/// listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _invoiceId;
		
		private string _name;
		
		private decimal _osnovica;
		
		private decimal _porez;
		
		private System.Nullable<int> _ordinal;
		
		private decimal _stopa;
		
		private string _tipPoreza;
		
		private DbLinq.Data.Linq.EntityRef<PorezNaziv> _porezNaziv;
		
		private DbLinq.Data.Linq.EntityRef<Rac> _invoiceRef;

		public RacPor()
		{
		}
		
		/// <summary>
		/// IDRac and Rb together form the primary key; AutoSync.Never means neither value is read
		/// back from the database after an insert or update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_invoiceId", Name="IDRac", DbType="INTEGER", IsPrimaryKey=true, AutoSync=AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public int IDRac
		{
			get
			{
				return this._invoiceId;
			}
			set
			{
				// Assigning the value already held raises no events, so the row is not reported as
				// changed.
				if ((this._invoiceId != value))
				{
					// Raised while the old value is still in the field, so a listener can record
					// it before the write.
					this.SendPropertyChanging();
					this._invoiceId = value;
					this.SendPropertyChanged("IDRac");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", Name="Naziv", DbType="NVARCHAR(50)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public string Naziv
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("Naziv");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_osnovica", Name="Osnovica", DbType="NUMERIC", AutoSync=AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal Osnovica
		{
			get
			{
				return this._osnovica;
			}
			set
			{
				if ((this._osnovica != value))
				{
					this.SendPropertyChanging();
					this._osnovica = value;
					this.SendPropertyChanged("Osnovica");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_porez", Name="Porez", DbType="NUMERIC", AutoSync=AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
		public decimal Porez
		{
			get
			{
				return this._porez;
			}
			set
			{
				if ((this._porez != value))
				{
					this.SendPropertyChanging();
					this._porez = value;
					this.SendPropertyChanged("Porez");
				}
			}
		}
		
		/// <summary>
		/// Nullable here although it is half of the key; a new row is written with the Rb it is
		/// given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ordinal", Name="Rb", DbType="INTEGER", IsPrimaryKey=true, AutoSync=AutoSync.Never)]
		[DebuggerNonUserCode()]
		public System.Nullable<int> Rb
		{
			get
			{
				return this._ordinal;
			}
			set
			{
				// Lifted comparison on the nullable: null against 3 counts as different, null
				// against null as equal, so clearing an already empty Rb raises nothing.
				if ((this._ordinal != value))
				{
					this.SendPropertyChanging();
					this._ordinal = value;
					this.SendPropertyChanged("Rb");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_stopa", Name="Stopa", DbType="NUMERIC", AutoSync=AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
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
					this.SendPropertyChanging();
					this._stopa = value;
					this.SendPropertyChanged("Stopa");
				}
			}
		}
		
		/// <summary>
		/// TipPoreza is both a stored column and the key that joins this row to PorezNaziv through
		/// fk_RacPor_0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tipPoreza", Name="TipPoreza", DbType="nvaRCHAR(3)", AutoSync=AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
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
					// Once the tax-name reference is loaded or assigned, the key can only change
					// through PorezNaziv, and setting it here throws.
					if (this._porezNaziv.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._tipPoreza = value;
					this.SendPropertyChanged("TipPoreza");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Storage="_porezNaziv", OtherKey="TipPoreza", ThisKey="TipPoreza", Name="fk_RacPor_0", IsForeignKey=true)]
		[DebuggerNonUserCode()]
		public PorezNaziv PorezNaziv
		{
			get
			{
				return this._porezNaziv.Entity;
			}
			set
			{
				PorezNaziv previousValue = this._porezNaziv.Entity;
				// The object casts force a reference comparison, so two distinct tax-name objects
				// that compare equal still count as a change.
				if (((object)previousValue != (object)value))
				{
					if ((previousValue != null))
					{
						this._porezNaziv.Entity = null;
						// The old tax name drops this row from its ReceiptTaxes before the new one
						// gains it, so the row is listed under only one of them.
						previousValue.ReceiptTaxes.Remove(this);
					}
					this._porezNaziv.Entity = value;
					if ((value == null))
					{
						// Detaching leaves TipPoreza null; the field is written directly, so no
						// change events are raised for it.
						this._tipPoreza = default(string);
					}
					else
					{
						value.ReceiptTaxes.Add(this);
						// The key is copied once, so a later change to the tax name's own
						// TipPoreza is not reflected here.
						this._tipPoreza = value.TipPoreza;
					}
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Storage="_invoiceRef", OtherKey="IDRac", ThisKey="IDRac", Name="fk_RacPor_1", IsForeignKey=true)]
		[DebuggerNonUserCode()]
		public Rac InvoiceRef
		{
			get
			{
				return this._invoiceRef.Entity;
			}
			set
			{
				// Same order as PorezNaziv. IDRac takes the receipt's IDRac at the moment
				// of assignment.
				Rac previousValue = this._invoiceRef.Entity;
				if (((object)previousValue != (object)value))
				{
					if ((previousValue != null))
					{
						this._invoiceRef.Entity = null;
						previousValue.ReceiptTaxes.Remove(this);
					}
					this._invoiceRef.Entity = value;
					if ((value == null))
					{
						// Detaching from a receipt sets IDRac to 0, again without change events.
						this._invoiceId = default(int);
					}
					else
					{
						value.ReceiptTaxes.Add(this);
						// Example: assigning a receipt whose IDRac is 42 adds this row to its
						// ReceiptTaxes and sets IDRac to 42.
						this._invoiceId = value.IDRac;
					}
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// With no subscribers, nothing is raised.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Unlike the changing event, each call allocates arguments carrying the property
				// name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
