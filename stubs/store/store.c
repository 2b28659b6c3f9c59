/* Stand-in for the iOS store's native purchase calls that the scripts import from __Internal.
   There is no store here: every request is answered unpaid, and nothing is bought or granted. */
#include <stdio.h>

static void unpaid(const char *product)
{
    printf("store: %s answered unpaid, nothing bought or granted\n", product);
    fflush(stdout);
}

void BuyCoin01_ios(void) { unpaid("BuyCoin01"); }
void BuyCoin02_ios(void) { unpaid("BuyCoin02"); }
void BuyHint01_ios(void) { unpaid("BuyHint01"); }
void BuyHint02_ios(void) { unpaid("BuyHint02"); }
void BuySkin04_ios(void) { unpaid("BuySkin04"); }
void BuySkin05_ios(void) { unpaid("BuySkin05"); }
void BuySkin06_ios(void) { unpaid("BuySkin06"); }
void BuySub_ios(void) { unpaid("BuySub"); }
