/*
 * Maps rows of the main.Brojac table to objects through DbLinq's LINQ-to-SQL style attributes,
 * with two integer columns: Godina as the database-generated primary key and Broj as a plain
 * column. Each setter raises PropertyChanging before storing a different value and PropertyChanged
 * after it, so a change tracker can notice edits; assigning an equal value raises nothing.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Diagnostics;
using DbLinq.Sqlite;
using System.Data.Common;
using DbLinq.Data.Linq;

namespace FiskCtx
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="main.Brojac")]
	public class Brojac : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// listeners cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs("");
		
		public Brojac()
		{
		}
		
		private int _broj;
		
		private int _godina;

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_broj", Name="Broj", DbType="integer", AutoSync=global::System.Data.Linq.Mapping.AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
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
		/// AutoSync.Never means the generated key is not read back into the object after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_godina", Name="Godina", DbType="INTEGER", IsPrimaryKey=true, IsDbGenerated=true, AutoSync=global::System.Data.Linq.Mapping.AutoSync.Never, CanBeNull=false)]
		[DebuggerNonUserCode()]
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

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// Copying the delegate to a local keeps an unsubscribe between the null check and the
			// call from causing a null invocation.
			PropertyChangingEventHandler handler = this.PropertyChanging;
			if ((handler != null))
			{
				handler(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if ((handler != null))
			{
				// Unlike the changing event, these arguments carry the actual property name.
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
