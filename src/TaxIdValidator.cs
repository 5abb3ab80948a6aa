/*
 * Checks a 14-character identifier against two mod-11 check digits. After trimming and removing
 * three StringTable strings, it weighs the first 12 digits to get the first check digit and
 * appends it. It then weighs 13 digits for the second check digit and compares the pair with the
 * last two characters.
 */
using System;

public static class TaxIdValidator
{
    public static bool IsValid(string s)
    {


        int dig1, soma, indice, i, resto;

        // algoritmo de validação matematica
        int[] multiplicador1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
        int[] multiplicador2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
        s = s.Trim();
        s = s.Replace(StringTable.vl(2112633789), string.Empty).Replace(StringTable.vl(2112633805), string.Empty).Replace(StringTable.vl(2112633781), string.Empty);
        if (s.Length != 14)
            return false;

        string tempCnpj = s.Substring(0, 12);
        soma = 0;

        // pega o numero dos digitos de dentro e multiplica na posição de array
        for (indice = 0; indice < 12; indice++)
            soma += int.Parse(tempCnpj[indice].ToString()) * multiplicador1[indice];

        // A remainder of 0 or 1 gives digit 0, otherwise 11 minus the remainder; for example, sum
        // 102 gives 102 % 11 = 3 and digit 8.
        resto = (soma % 11);

        if (resto < 2)
            dig1 = 0;
        else
            dig1 = 11 - resto;

        string digito = dig1.ToString();
        tempCnpj = tempCnpj + digito;
        soma = 0;

        for (i = 0; i < 13; i++)
            soma += int.Parse(tempCnpj[i].ToString()) * multiplicador2[i];

        resto = (soma % 11);

        if (resto < 2)
            dig1 = 0;
        else
            dig1 = 11 - resto;

        // Appends the second digit as text, so digito becomes two characters such as "80".
        digito += dig1;

        return s.EndsWith(digito);
    }
}
