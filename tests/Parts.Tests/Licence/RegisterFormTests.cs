using System;
using System.Linq;
using System.Windows.Forms;
using Register;
using RegisterRelateLib;
using Xunit;

namespace Parts.Tests.Licence
{
    public class RegisterFormTests : DongleRecords
    {
        const uint Number = 20230517;

        static string Enter(FrmRegister form, string code)
        {
            form.textBoxCode.Text = code;
            form.buttonRegister.PerformClick();
            return form.labelResult.Text;
        }

        [Fact]
        public void TheWindowHostsTheFormThatRegistersTheTypedCode()
        {
            TestDongle dog = PlugSuperDog(SuperDogRecord(Number, 1, 24, 1, 1));
            using (FrmRegisterBW window = new FrmRegisterBW())
            {
                window.Show();
                for (int i = 0; i < 50 && window.OwnedForms.Length == 0; i++)
                    Application.DoEvents();
                FrmRegister form = window.OwnedForms.OfType<FrmRegister>().Single();
                Assert.True(form.Visible);

                string empty = Enter(form, "");
                string malformed = Enter(form, "12345678ABCDEFGX");
                Assert.NotEqual("", empty);
                Assert.NotEqual("", malformed);
                Assert.Equal(SuperDogRecord(Number, 1, 24, 1, 1), dog.Memory.Take(16));

                string refused = Enter(form, RegisterCode(Number + 1, 1, 26, 6, 30));
                string registered = Enter(form, RegisterCode(Number, 1, 26, 6, 30));
                Assert.NotEqual(refused, registered);
                Assert.Equal("Registered.", registered);
                Assert.Equal(SuperDogRecord(Number, 1, 26, 6, 30), dog.Memory.Take(16));
                window.Close();
            }
        }
    }
}
