/*
 * Static helpers over the fiscal SQLite database and the UI. They propose and record per-year
 * invoice numbers in Brojac, copy the numbering mode from the main settings into Config, build the
 * header lines of an invoice copy and show them in a dialog with a copy button, and report errors
 * through the log and a message box. GetNewBrojRacuna only proposes a number and UpdateBrojRacuna
 * only records it, and neither submits, so the caller sets Godina, calls both on the same context
 * and then calls SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using DbLinq.Sqlite;
using FiskCtx;
using MelroVio.Forms;

namespace MelroVio.Utility
{
    public static class MelroVioUtil
    {
        /// <summary>
        /// The next invoice number of racun.Godina from Brojac; 1 when the year has none yet.
        /// </summary>
        public static void GetNewBrojRacuna(FiskCtx.Main db, Rac racun)
        {
            // The number is only read here, so two calls before UpdateBrojRacuna and a submit
            // propose the same number.
            var brojac = db.Brojac.Where(b => b.Godina == racun.Godina).FirstOrDefault();
            // A year whose Brojac row holds 41 gets 42; a year with no row starts at 1.
            racun.Broj = brojac == null ? 1 : brojac.Broj + 1;
        }

        /// <summary>
        /// Stores racun.Broj as the last number of its year; the caller submits.
        /// </summary>
        public static void UpdateBrojRacuna(FiskCtx.Main db, Rac racun)
        {
            var brojac = db.Brojac.Where(b => b.Godina == racun.Godina).FirstOrDefault();
            // The first number of a year has no counter row yet, so one is created and pended for
            // insert with the caller's next submit.
            if (brojac == null)
            {
                brojac = new Brojac() { Godina = racun.Godina };
                db.Brojac.InsertOnSubmit(brojac);
            }
            // This is saved only when the caller calls SubmitChanges on the same db.
            brojac.Broj = racun.Broj;
        }

        /// <summary>
        /// RacBrDefault 1 in the main settings means the invoice number is entered by hand.
        /// </summary>
        public static void GetVrstaNumeracije()
        {
            var db = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            // First() throws when there is no settings row with ID 1.
            var gp = db.GlavnePostavke.Where(p => p.ID == 1).First();
            Config.Instance.AutomatskiRedniBrojIskljucen = gp.RacBrDefault == 1;
        }

        /// <summary>
        /// The lines that head a copy of the invoice, in CpyElem order.
        /// </summary>
        public static Dictionary<CpyElem, string> GetCopyLines(int idRac)
        {
            var db = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            // First() throws when no invoice has this IDRac.
            var rac = db.Rac.Where(r => r.IDRac == idRac).First();
            var lines = new Dictionary<CpyElem, string>();
            // For example, Broj 12 in Prostor P1 at Blagajna 2 gives "Broj računa: 12/P1/2".
            lines[CpyElem.Br] = "Broj računa: " + rac.Broj + "/" + rac.Prostor + "/" + rac.Blagajna;
            lines[CpyElem.Vrijeme] = "Datum i vrijeme izdavanja: " + rac.DatumVrijemeIzdavanja.ToString("dd.MM.yyyy HH:mm:ss");
            lines[CpyElem.Jir] = "JIR: " + rac.JIR;
            lines[CpyElem.Zkod] = "ZKI: " + rac.ZKOD;
            lines[CpyElem.Operater] = "Operater: " + rac.OperaterNaziv;
            // SveVrstePoreza is a bit mask; a null mask counts as 0, so no PPO line is added.
            int posebni = (int)PoreznaStopaVrsta.PosebniPostupak | (int)PoreznaStopaVrsta.TuristickaAgencija;
            if (((rac.SveVrstePoreza ?? 0) & posebni) != 0)
            {
                var tipovi = db.RacPor.Where(p => p.IDRac == idRac).Select(p => p.TipPoreza).ToList();
                // First() throws when none of the invoice's tax types has a name flagged with
                // either bit; if several do, only the first is used.
                var naziv = db.PorezNaziv.Where(n => tipovi.Contains(n.TipPoreza) && ((n.VrstaPoreza ?? 0) & posebni) != 0).First();
                lines[CpyElem.PPO] = naziv.Naziv;
            }
            return lines;
        }

        public static void ShowCopyDialog(int idRac)
        {
            // Sorting by key orders the lines by CpyElem's numeric values, not by the order in
            // which they were added to the dictionary.
            var text = string.Join(Environment.NewLine, GetCopyLines(idRac).OrderBy(l => l.Key).Select(l => l.Value));
            var frm = new DevExpress.XtraEditors.XtraForm() { Text = "Podaci računa", ClientSize = new System.Drawing.Size(460, 200), StartPosition = FormStartPosition.CenterParent };
            var txt = new DevExpress.XtraEditors.TextEdit() { Multiline = true, ReadOnly = true, Text = text, Dock = DockStyle.Fill };
            var btn = new DevExpress.XtraEditors.SimpleButton() { Text = "Kopiraj", Dock = DockStyle.Bottom };
            // The button copies exactly the joined text that the box shows.
            btn.Click += (s, e) => Clipboard.SetText(text);
            // The Fill box is added before the Bottom button because WinForms docks the last-added
            // control first: the button takes the bottom strip and the text fills the rest. In the
            // other order the text would cover the button.
            frm.Controls.Add(txt);
            frm.Controls.Add(btn);
            frm.ShowDialog();
        }

        /// <summary>
        /// Logs the exception under the title and then shows only its message; the program keeps
        /// running after the box closes.
        /// </summary>
        public static void FatalError(Exception ex, string title)
        {
            MelroVio.Main.log.Error(title, ex);
            MessageBox.Show(ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
